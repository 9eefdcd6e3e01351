using UnityEngine;

/// <summary>
/// The music box (the scene's "musicBox", GameScript.musicbox). Final switches to the boss track
/// "Au/final" at the music level (0 to 10); UpdateVolume (ChangeMusic) takes the music level again.
/// </summary>
public class MusicBox : MonoBehaviour {

	void Final () {
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().clip = (AudioClip)Resources.Load("Au/final");
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().volume = Menuu.musicLevel / 10f;
		GetComponent<AudioSource>().Play();
	}

	void UpdateVolume () {
		GetComponent<AudioSource>().volume = Menuu.musicLevel / 10f;
	}
}
