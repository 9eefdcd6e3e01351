using UnityEngine;

/// <summary>
/// On the main camera: follows the player that StartCamera names. DeathCamera is the death view,
/// which stops following and leaves the camera where the player fell; DeathCamera0 undoes it.
/// </summary>
public class CameraScript : MonoBehaviour {
	GameObject target;
	bool death;

	void StartCamera (GameObject p) {
		target = p;
	}

	void DeathCamera () {
		death = true;
	}

	void DeathCamera0 () {
		death = false;
	}

	void LateUpdate () {
		if (target && !death) {
			transform.position = new Vector3(target.transform.position.x, target.transform.position.y, transform.position.z);
		}
	}
}
