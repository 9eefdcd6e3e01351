/*
 * Checks what starting, pausing and quitting the game do. Values are seeded into the save prefs
 * before StartGame and read back afterwards.
 */
using UnityEngine;
using Xunit;

public class StartTests : TestBase
{
	[Fact]
	public void TheStartSpawnsThePlayerAboardAndShowsTheBarsWithTheSavedMana()
	{
		// The saved mana of 4 is written before the start so the mana bar shows it.
		PreviewLabs.PlayerPrefs.SetInt("0mana", 4);
		StartGame();
		Assert.NotNull(MenuScript.player.GetComponent<PlayerScript>());
		Assert.True(Field<bool>(game, "inShip"));
		Assert.True(game.txtBuild.activeSelf);
		Assert.Equal(GameScript.hp + "/" + GameScript.maxhp, game.txtHP[0].text);
		Assert.Matches(@"^\d+/\d+$", game.txtEnergy[0].text);
		Assert.Equal("4/" + GameScript.maxmana, game.txtMana[0].text);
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
		GameScript.mana = 5;
		// Quitting from the pause menu writes the inventory and the changed mana to the save
		// folder.
		Input.Press("Cancel");
		Engine.Step(2);
		Host.Click("bQuit");
		Engine.Run(1);
		PreviewLabs.PlayerPrefs.Folder = saveDir;
		Assert.Equal(7, PreviewLabs.PlayerPrefs.GetInt("03q"));
		Assert.Equal(5, PreviewLabs.PlayerPrefs.GetInt("0mana"));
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
		// While paused, time is stopped at scale 0, and resuming restores 1.
		Assert.Equal(0, Time.timeScale);
		// From level 10, bHigherS gives 0 and bLowerS returns to 10, which is also saved.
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
