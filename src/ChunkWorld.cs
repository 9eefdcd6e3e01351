using UnityEngine;

/// <summary>
/// The ship's tile grids: grid holds placed tiles and gridSpecial the special tiles.
/// </summary>
public class ChunkWorld : MonoBehaviour {
	public int[,] grid = new int[64,64];
	public int[,] gridSpecial = new int[64,64];
	GameObject[,] tiles = new GameObject[64,64];
	GameObject[,] tilesSpecial = new GameObject[64,64];

	// The ship's grids are read back from the save when the game starts. Keys are this object's
	// name and the cell, e.g. "TileManager18_40" and "TileManagersp18_40".
	void Start()
	{
		for (int i = 0; i < 64; i ++) {
			for (int j = 0; j < 64; j ++) {
				grid[i,j] = PreviewLabs.PlayerPrefs.GetInt(name + i + "_" + j);
				gridSpecial[i,j] = PreviewLabs.PlayerPrefs.GetInt(name + "sp" + i + "_" + j);
				if (grid[i,j] != 0)
					tiles[i,j] = MakeTile(i*4 - 60, j*4 - 60, grid[i,j]);
				if (gridSpecial[i,j] != 0)
					tilesSpecial[i,j] = MakeTile(i*4 - 60, j*4 - 60, gridSpecial[i,j]);
			}
		}
	}
	public void SaveShip()
	{
		for (int i = 0; i < 64; i ++) {
			for (int j = 0; j < 64; j ++) {
				PreviewLabs.PlayerPrefs.SetInt(name + i + "_" + j, grid[i,j]);
				PreviewLabs.PlayerPrefs.SetInt(name + "sp" + i + "_" + j, gridSpecial[i,j]);
			}
		}
	}
	// args is {x, y, id}: the world position of the build cursor and the block id. The cell is
	// (coord+62)/4, as GameScript computes it.
	void PlaceTile(int[] args)
	{
		int x = (args[0]+62)/4;
		int y = (args[1]+62)/4;
		grid[x,y] = args[2];
		tiles[x,y] = MakeTile(args[0], args[1], args[2]);
	}
	void PlaceTileSpecial(int[] args)
	{
		int x = (args[0]+62)/4;
		int y = (args[1]+62)/4;
		gridSpecial[x,y] = args[2];
		tilesSpecial[x,y] = MakeTile(args[0], args[1], args[2]);
	}
	void DestroyTile(int[] args)
	{
		int x = (args[0]+62)/4;
		int y = (args[1]+62)/4;
		grid[x,y] = 0;
		Destroy(tiles[x,y]);
	}
	void DestroyTileSpecial(int[] args)
	{
		int x = (args[0]+62)/4;
		int y = (args[1]+62)/4;
		gridSpecial[x,y] = 0;
		Destroy(tilesSpecial[x,y]);
	}
	// The tile takes the block's material as the build cursor shows it: its own material for
	// 2100 to 2199 and 2400 and up, else a cell of the 4x4 spritesheet. Walls (2200 to 2299) sit
	// behind at z 2.
	GameObject MakeTile(int x, int y, int id)
	{
		float z = 0;
		if (id >= 2200 && id < 2300)
			z = 2;
		// A block with a prefab of its own (the Ship Droid Block, tile2107) brings its script along.
		GameObject tile = (GameObject)Instantiate(Resources.Load("tile" + id) ?? Resources.Load("tile"), new Vector3(x, y, z), Quaternion.identity);
		Renderer rend = tile.GetComponent<Renderer>();
		if ((id >= 2100 && id < 2200) || id >= 2400) {
			rend.material = (Material)Resources.Load("construct/c" + id);
		} else {
			rend.material = (Material)Resources.Load("construct/spritesheet");
			rend.material.mainTextureScale = new Vector2(1 / 4f, 1 / 4f);
			rend.material.mainTextureOffset = ((GameScript)Camera.main.gameObject.GetComponent("GameScript")).GetOffset(id);
		}
		return tile;
	}
}
