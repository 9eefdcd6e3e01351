/*
 * Drives build mode through the stub engine's input. Each test starts aboard the ship with chosen
 * blocks in the first bag slots, arms the hover cursor with B or a hotbar key, and uses ClickAt to
 * aim the mouse at a world point, click, and read back which grid cell the cursor snapped to. The
 * tests check which chunk grid receives each block kind and that removed tiles vanish. They also
 * check that placements survive quitting and restarting from the same save folder, and that B
 * refuses to work off the ship.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuildModeTests : TestBase
{
	/// <summary>Starts with the given blocks in slots 0.., aboard the ship as host.</summary>
	void StartInShip(params int[] idq)
	{
		// Arguments come in id, quantity pairs, so StartInShip(2001, 2) writes 00id = 2001 and 00q
		// = 2; an odd trailing value is dropped by the integer division.
		for (int i = 0; i < idq.Length / 2; i++) {
			PreviewLabs.PlayerPrefs.SetInt("0" + i + "id", idq[2 * i]);
			PreviewLabs.PlayerPrefs.SetInt("0" + i + "q", idq[2 * i + 1]);
		}
		StartGame();
	}

	/// <summary>Puts the mouse over world point (x, y), lets the cursor follow, clicks, and returns the cursor's cell.</summary>
	(int, int) ClickAt(float x, float y, int button = 0)
	{
		Input.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)));
		Engine.Step();
		Vector3 h = game.hoverBuild.transform.position;
		// The cursor must sit on the 4-unit build lattice before the click is sent.
		Assert.Equal(0, h.x % 4);
		Input.Click(button);
		Engine.Step(2);
		// World position to cell: a cursor at x = 4 gives (4 + 62) / 4 = 16, and x = -60 gives 0.
		return (((int)h.x + 62) / 4, ((int)h.y + 62) / 4);
	}

	static int Tiles() => Engine.ActiveObjects("tile(Clone)").Count;

	[Fact]
	public void BPlacesAndRemovesATileAndTheLastBlockEndsBuildMode()
	{
		StartInShip(2001, 2);
		Vector3 c = Camera.main.transform.position;
		Input.Press("b");
		Engine.Run(1);
		Assert.True(game.hoverBuild.activeSelf);
		Input.Press("UseItem1");
		Engine.Run(1);
		(int x, int y) = ClickAt(c.x + 1, c.y - 1);
		Assert.Equal(2001, game.chunkWorld.grid[x, y]);
		Assert.Equal(1, Field<Item[]>(game, "inventory")[0].q);
		GameObject tile = Engine.ActiveObjects("tile(Clone)").Single();
		Assert.Equal("construct/spritesheet", tile.GetComponent<Renderer>().material.name);
		Assert.Equal(new Vector2(.25f, .25f), tile.GetComponent<Renderer>().material.mainTextureOffset);
		// Button 1 removes the tile. The later placement that leaves 0 of the original 2 shows
		// that the removed block was not handed back to the slot.
		ClickAt(c.x + 1, c.y - 1, 1);
		Assert.Equal(0, game.chunkWorld.grid[x, y]);
		Assert.Equal(0, Tiles());
		// Placing the last block empties slot 0, which must switch build mode off and hide the
		// cursor while the new tile stays.
		ClickAt(c.x + 1, c.y - 1);
		Assert.Equal(0, Field<Item[]>(game, "inventory")[0].q);
		Assert.False(Field<bool>(game, "buildMode"));
		Assert.False(game.hoverBuild.activeSelf);
		Assert.Equal(1, Tiles());
		NoErrors();
	}

	[Fact]
	public void WallsSpecialsAndPlatformsGoToTheirGridsAndComeBackAfterQuitting()
	{
		StartInShip(2200, 1, 2100, 1, 2300, 1);
		Vector3 c = Camera.main.transform.position;
		Input.Press("UseItem1");
		Engine.Run(1);
		(int x, int y) = ClickAt(c.x, c.y);
		Input.Press("UseItem2");
		Engine.Run(1);
		// Each placement is 4 world units higher, so the three blocks land in cells y, y + 1 and y
		// + 2 of their separate grids.
		ClickAt(c.x, c.y + 4);
		Input.Press("UseItem3");
		Engine.Run(1);
		ClickAt(c.x, c.y + 8);
		Assert.Equal(2200, game.chunkWorldWall.grid[x, y]);
		Assert.Equal(2100, game.chunkWorld.gridSpecial[x, y + 1]);
		Assert.Equal(2300, game.chunkWorld.grid[x, y + 2]);
		Assert.Equal("construct/c2100", Engine.ActiveObjects("tile(Clone)")[1].GetComponent<Renderer>().material.name);

		Input.Press("Cancel");
		Engine.Step(2);
		Host.Click("bQuit");
		Engine.Run(1);
		// Reset wipes engine state, so the save folder is set again before starting from the saved
		// ship without seeding any slots.
		Engine.Reset();
		PreviewLabs.PlayerPrefs.Folder = saveDir;
		StartInShip();
		Assert.Equal(2200, game.chunkWorldWall.grid[x, y]);
		Assert.Equal(2100, game.chunkWorld.gridSpecial[x, y + 1]);
		Assert.Equal(2300, game.chunkWorld.grid[x, y + 2]);
		Assert.Equal(3, Tiles());
		NoErrors();
	}

	[Fact]
	public void OutsideTheShipBShowsError9()
	{
		StartGame();
		game.TeleportPlayer(1);
		Engine.Run(2);
		Input.Press("b");
		Engine.Run(1);
		Assert.False(game.hoverBuild.activeSelf);
		Assert.Contains("This is not your ship!", Host.Show());
		NoErrors();
	}
}
