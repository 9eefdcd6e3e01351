using UnityEngine;

/// <summary>The skill popup ("txtSkill"): shows the name of the skill used; DestroyScript takes it away.</summary>
public class TxtSkill : MonoBehaviour {

	void InitSkill (string skill) {
		GetComponent<TextMesh>().text = skill;
	}
}
