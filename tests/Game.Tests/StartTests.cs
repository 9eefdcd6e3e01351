using UnityEngine;
using Xunit;

public class StartTests : TestBase
{
	[Fact]
	public void TheStartSpawnsThePlayerAndShowsTheBars()
	{
		StartGame();
		Assert.NotNull(MenuScript.player.GetComponent<PlayerScript>());
		Assert.Equal(GameScript.hp + "/" + GameScript.maxhp, game.txtHP[0].text);
		Assert.Matches(@"^\d+/\d+$", game.txtEnergy[0].text);
		Assert.Equal(GameScript.mana + "/" + GameScript.maxmana, game.txtMana[0].text);
		Assert.True(GameScript.maxhp > 0);
		NoErrors();
	}

	[Fact]
	public void ACharacterStartsWithItsSavedItemsAndQuittingSavesThem()
	{
		PreviewLabs.PlayerPrefs.SetString("0name", "Tester");
		PreviewLabs.PlayerPrefs.SetInt("03id", 1);
		PreviewLabs.PlayerPrefs.SetInt("03q", 7);
		StartGame();
		Assert.Equal(1, Field<Item[]>(game, "inventory")[3].id);
		Assert.Equal(7, Field<Item[]>(game, "inventory")[3].q);
		Input.Press("Cancel");
		Engine.Step(2);
		Host.Click("bQuit");
		Engine.Run(1);
		PreviewLabs.PlayerPrefs.Folder = saveDir;
		Assert.Equal(7, PreviewLabs.PlayerPrefs.GetInt("03q"));
		NoErrors();
	}

	[Fact]
	public void ThePauseMenuChangesTheSoundLevelAndResumes()
	{
		PreviewLabs.PlayerPrefs.SetInt("soundLevel", 10);
		StartGame();
		Input.Press("Cancel");
		Engine.Step(2);
		Assert.True(game.menuPause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Host.Click("bHigherS");
		Engine.Step(2);
		Assert.Equal(0, Menuu.soundLevel);
		Assert.Equal("0", game.txtSound[0].text);
		Host.Click("bLowerS");
		Engine.Step(2);
		Assert.Equal(10, Menuu.soundLevel);
		Assert.Equal(10, PreviewLabs.PlayerPrefs.GetInt("soundLevel"));
		Host.Click("bResume");
		Engine.Step(2);
		Assert.False(game.menuPause.activeSelf);
		Assert.Equal(1, Time.timeScale);
		NoErrors();
	}
}
