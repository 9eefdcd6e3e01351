using UnityEngine;
public class ProjectileMaker : MonoBehaviour {
	public GameObject shot;
	[RPC]
	void SpawnProjectile(NetworkViewID viewID,int id,Vector3 targ,int dmg){
		// The caller's damage is the second field of Package2, and the range comes from
		// MODS[10].
		Package2 send = new Package2(targ,dmg,id,GameScript.MODS[10]);
		GameObject _shot = (GameObject) Instantiate(Resources.Load ("proj/shot"+send.id),shot.transform.position,Quaternion.identity);
		NetworkView nView = _shot.GetComponent<NetworkView>();
		// Using the viewID from the caller makes every peer's local copy the same networked
		// object.
		nView.viewID = viewID;
		_shot.SendMessage("Set",send);
	
		// Buffered spawn calls are cleared once they have run, so players who join later do not
		// spawn old shots again.
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
	}

	[RPC]
	void Clear(){
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
	}

}
