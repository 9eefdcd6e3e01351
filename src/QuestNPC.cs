/*
 * Shows the exclamation marker while any of the first three quests in GameScript.quest has
 * numberOf2 at least numberOf, checking every 0.5s after a 2s delay.
 */
using UnityEngine;
using System.Collections;

public class QuestNPC : MonoBehaviour {
	public GameObject exclamation;
	// Use this for initialization
	void Start () {
		StartCoroutine(CheckQuests());
	}
	IEnumerator CheckQuests(){
		yield return new WaitForSeconds(2f);
		while (true) {
			int canQ = 0;
			if (GameScript.quest != null) {
				// Assumes at least three entries; a null quest array only logs and hides the
				// marker.
				for (int i=0; i<3; i++) {
					if (GameScript.quest [i].numberOf2 >= GameScript.quest [i].numberOf) {
						canQ += 1;
					}
				}
			} else {
				print("entire quest is null");
			}
			if (canQ > 0) {
				exclamation.SetActive (true);
			} else {
				exclamation.SetActive (false);
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
