using UnityEngine;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// The boss warning, sent to every peer as a boss comes: Lenny's warning line for it (Talk 99),
	/// or the boss's own line (Talk 100-103), shown as EPICTEXT shows a warning, and the boss
	/// track.
	/// </summary>
	[RPC] void BOSS(int n)
	{
		int a = 99;
		int b = n;
		switch (n) {
		case 1: b = 3; break;		// Hivemind
		case 12: b = 19; break;		// the Destroyer at Mech City (choice 1)
		case 13: b = 20; break;		// the Destroyer, Atlas dead (choice 2)
		case 14: b = 21; break;		// Lenny himself
		case 20: b = 22; break;		// the invincible Destroyer
		case 21: b = 23; break;		// the pirates' trap (TreatyP)
		case 33: a = 100; break;	// the Creator
		case 35: a = 101; break;	// Faust's final form
		case 36: a = 102; break;	// the Mech Dragon
		case 37: a = 103; break;	// Zeig
		}
		if (!menuDeathing) {
			StartCoroutine(EnterTalking2());
			Talk (a, b, 0);
		}
		BossMusic();
	}
}
