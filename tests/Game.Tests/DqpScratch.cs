using System.Linq;
using UnityEngine;
using Xunit;

public class DqpScratch : TestBase
{
	[Fact]
	public void S()
	{
		StartGame();
		GameScript.hp = 1;
		game.TD(5);
		Engine.Run(3);
		Host.Click("bClone"); Engine.Step(2);
		Engine.Run(2);
		System.IO.File.WriteAllText("/tmp/dqp/s.txt", string.Join("\n", Engine.ActiveObjects(null).Concat(Engine.ActiveObjects(null)).Where(g => g.tag == "Player").Select(g => g.name + " kids=" + string.Join(",", Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).name)))) + "\nplayer=" + (MenuScript.player ? MenuScript.player.name : "null") + "\n" + string.Join("\n", Engine.Errors));
	}
}
