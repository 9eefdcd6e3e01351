/*
 * Checks game behaviour driven by the talk panel, inventory clicks and RPCs. Each test starts the
 * game with StartGame, then steps the engine and reads the result through reflection helpers.
 * Panel reads the talk text, and Talked checks it once writing has finished. PutInSlot36 drives
 * the inventory by seeding slot 5 and clicking slot 5, then slot 36. Each test ends with NoErrors,
 * so any logged engine error fails it.
 */
using UnityEngine;
using Xunit;

public class ReceiverTests : TestBase
{
	string Panel => game.menuTalking.GetComponent<MenuTalking>().txtTalking.text;

	void Talked(string line)
	{
		// Two seconds of frames let the letter-by-letter writing finish, so the whole line can be
		// compared.
		Engine.Run(2);
		Assert.False(MenuTalking.isWriting);
		Assert.Equal(line, Panel);
	}

	/// <summary>Opens the inventory, picks up what slot 5 holds and clicks slot 36 with it.</summary>
	void PutInSlot36(int id)
	{
		// Only the id varies between callers; the stack is always quantity 1, with the other
		// fields zero or zeroed arrays.
		Field<Item[]>(game, "inventory")[5] = new Item(id, 1, 0, 0, 0, new int[3], new int[3]);
		Input.Press("Inventory");
		// Two frames follow each input, so the game handles one click before the next arrives.
		Engine.Step(2);
		Host.Click("5", null, 16);
		Engine.Step(2);
		Host.Click("36", null, 16);
		Engine.Step(2);
	}

	[Fact]
	public void TalkShowsEachLineAndAClickWhileWritingCompletesIt()
	{
		StartGame();
		game.NPCHelpBot();
		Engine.Step(2);
		Assert.True(MenuTalking.isWriting);
		// After two frames only the start of the line is written and isWriting is still true, so
		// only a prefix is checked.
		Assert.StartsWith("GOO", Panel);
		// A click while writing completes the current line instead of advancing to the next one.
		Host.Click("talking");
		Engine.Step(2);
		Assert.False(MenuTalking.isWriting);
		Assert.Equal("GOOD EVENING, MASTER. HELPBOT IS HERE TO HELP.", Panel);
		Host.Click("talking");
		Talked("YOU CAN OPEN YOUR INVENTORY WITH THE (TAB) KEY. TO\nACCESS THE MENU AND VIEW OTHER CONTROLS, JUST HIT\nTHE (ESC) KEY.");
		Host.Click("talking");
		Talked("PLZ DON'T DIE LIKE THE OTHERS, MASTER.");
		// The click after the last line ends the talk, so both the talking flag and the panel go
		// off.
		Host.Click("talking");
		Engine.Run(1);
		Assert.False(Field<bool>(game, "talking"));
		Assert.False(game.menuTalking.activeSelf);
		NoErrors();
	}

	[Fact]
	public void AnErrorCodeShowsItsMessageInAPopup()
	{
		StartGame();
		// Item 1 cannot go in slot 36, so the refusal shows an error popup that is gone three
		// seconds later.
		PutInSlot36(1);
		GameObject popup = GameObject.Find("txtError(Clone)");
		Assert.Equal("Cannot place that there!", popup.GetComponent<TextMesh>().text);
		Engine.Run(3);
		Assert.False(popup);
		NoErrors();
	}

	[Fact]
	public void EquippingAndCombatModeUpdateTheAppearance()
	{
		StartGame();
		PlayerAppearance look = MenuScript.playerAppearance.GetComponent<PlayerAppearance>();
		// Item 300 placed in slot 36 shows as the weapon material i/i300.
		PutInSlot36(300);
		Assert.Equal("i/i300", look.weapon.material.name);
		Assert.Equal("normal", look.GetComponent<Animation>().playing);
		// The inventory is closed again before combat mode is toggled.
		Input.Press("Inventory");
		Engine.Step(2);
		Input.Press("CombatMode");
		Engine.Run(0.5f);
		Assert.Equal("combat", look.GetComponent<Animation>().playing);
		NoErrors();
	}

	[Fact]
	public void BossShowsLennysWarningAndPlaysTheBossTrack()
	{
		StartGame();
		game.GetComponent<NetworkView>().RPC("BOSS", RPCMode.All, 30);
		Talked("Uh oh... Effie looks pretty mad!");
		Assert.Equal("Lenny", game.txtTalkingName[0].text);
		Assert.Equal("Au/final", GameObject.Find("musicBox").GetComponent<AudioSource>().clip.name);
		NoErrors();
	}
}
