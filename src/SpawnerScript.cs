/*
 * Static int fields shared process-wide, not per instance: the current biome and seven per-NPC
 * counters.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour {
	public static int curBiome;
	// NPC gift counters.
	public static int bolgon;
	public static int gromwell;
	public static int perceval;
	public static int ringabolt;
	public static int seizer;
	public static int wallace;
	public static int winston;
}
