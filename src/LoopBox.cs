using UnityEngine;

/// <summary>
/// The loop box (GameScript.loopBox): plays a looping sound while a cursor mode (prism, trash,
/// emblem forge) is on. PlayLoops(n) plays "Au/loop"+n, Cease stops it, UpdateVolume takes the
/// sound level (0 to 10) again.
/// </summary>
public class LoopBox : MonoBehaviour {

	void PlayLoops (int a) {
		GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Au/loop" + a);
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().volume = Menuu.soundLevel / 10f;
		GetComponent<AudioSource>().Play();
	}

	void Cease () {
		GetComponent<AudioSource>().Stop();
	}

	void UpdateVolume () {
		GetComponent<AudioSource>().volume = Menuu.soundLevel / 10f;
	}
}
