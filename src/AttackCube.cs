/*
 * Works out the damage of a player's melee hit on objects in layers 9 or 28 and delivers it. The
 * base value is stat 1, counted twice while berserk. A bonus then depends on the equipped weapon
 * id, and a chance roll can apply a critical multiplier. The total and the player's x position go
 * to the target's TD, directly on the server or by RPC from a client.
 */
using MonoBehaviour = UnityEngine.MonoBehaviour;
using RPC=UnityEngine.RPC;using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using Application = UnityEngine.Application;
using Screen = UnityEngine.Screen;
using GUIStyle = UnityEngine.GUIStyle;
using Rect = UnityEngine.Rect;
using GUIContent = UnityEngine.GUIContent;
using FontStyle = UnityEngine.FontStyle;
using GUI = UnityEngine.GUI;
using GUILayout = UnityEngine.GUILayout;
using Time = UnityEngine.Time;
using GameObject = UnityEngine.GameObject;
using AudioClip = UnityEngine.AudioClip;
using Vector3 = UnityEngine.Vector3;
using Network = UnityEngine.Network;
using RPCMode = UnityEngine.RPCMode;
using Quaternion = UnityEngine.Quaternion;
using Camera = UnityEngine.Camera;
using Collider = UnityEngine.Collider;
using NetworkView = UnityEngine.NetworkView;
using AudioSource = UnityEngine.AudioSource;

public class AttackCube : MonoBehaviour
{
	
	public GameObject crit;
	public AudioClip critSound;
	GameScript gameScript;
	public float finalATK = 5;
	public AttackCube ()
	{
		
	}

	void Awake(){
		// Fetched again in OnEnable so the reference holds after the object is reactivated.
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
	}
	
	void OnEnable (){
		gameScript = (GameScript)Camera.main.gameObject.GetComponent("GameScript");
	}
	void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.layer == 9 || c.gameObject.layer == 28)
		{
			// acube is called before the damage is sent.
			gameScript.acube();
			SendDamage(c);
		}
	}
	void SendDamage(Collider c){
		// With berserk on, stat 1 is added a second time, so 40 becomes 80.
		int berserkBonus = 0;
		if(PlayerScript.berserkBool){
			berserkBonus = gameScript.GetFinalStat(1);
		}
		// Index 0 holds the damage and index 1 the player's x position, which is passed on to TD.
		float[] finalstuff = new float[]{gameScript.GetFinalStat(1) + berserkBonus, MenuScript.player.transform.position.x};

		// Only the first matching weapon id adds a bonus.
		if(GameScript.equippedIDs[0] == 314 ){//Cursed sword
			finalstuff[0] += gameScript.GetFinalStat(2);
		}
		else if(GameScript.equippedIDs[0] == 316 ){//UNcursed
			finalstuff[0] += gameScript.GetFinalStat(3);
		}
		else if(GameScript.equippedIDs[0] == 319){
			finalstuff[0] += gameScript.GetFinalStat(4) / 2;
		}
		else if(GameScript.equippedIDs[0] == 321){
			finalstuff[0] += (3 * (GameScript.maxmana - GameScript.mana));
		}
		else if(GameScript.equippedIDs[0] == 324){
			finalstuff[0] += gameScript.GetFinalStat(3) / 2;
		}
		else if(GameScript.equippedIDs[0] == 328){
			finalstuff[0] += gameScript.GetFinalStat(0);
		}
		else if(GameScript.equippedIDs[0] == 329){
			finalstuff[0] += gameScript.GetFinalStat(2) / 2;
		}
		else if(GameScript.equippedIDs[0] == 362){
			finalstuff[0] += gameScript.GetFinalStat(2) / 2;
		}
				else if(GameScript.equippedIDs[0] == 363){//beserk worn
			finalstuff[0] += gameScript.GetFinalStat(2) * 2;
		}
		else if(GameScript.equippedIDs[0] == 364){
			finalstuff[0] += gameScript.GetFinalStat(2);
		}
		else if(GameScript.equippedIDs[0] == 366){
			finalstuff[0] += ((GameScript.maxhp - GameScript.hp) * 4);
		}else if(GameScript.equippedIDs[0] == 367){//GIANT BONE
			finalstuff[0] += (gameScript.GetFinalStat(5) + gameScript.GetFinalStat(2))/2;
		}
		else if(GameScript.equippedIDs[0] == 369){
			finalstuff[0] += gameScript.GetFinalStat(4) / 2;
		}
		else if(GameScript.equippedIDs[0] == 370 && !PlayerScript.grounded){//wings
			finalstuff[0] += gameScript.GetFinalStat(5) + gameScript.GetFinalStat(1);
		}
		else if(GameScript.equippedIDs[0] == 372){
			finalstuff[0] += gameScript.GetFinalStat(0) / 3;
		}
		else if(GameScript.equippedIDs[0] == 373){//BOOK
			finalstuff[0] += gameScript.GetFinalStat(0) / 2;
		}
		
		else if(GameScript.equippedIDs[0] == 376 && GameScript.mana == GameScript.maxmana){
			finalstuff[0] += gameScript.GetFinalStat(4) + gameScript.GetFinalStat(5);
		}
		else if(GameScript.equippedIDs[0] == 377){
			finalstuff[0] += (gameScript.GetFinalStat(2) / 2);
		}
		else if(GameScript.equippedIDs[0] == 378){//MIMIC CLAMP
			finalstuff[0] += (gameScript.GetFinalStat(2) / 2);
		}else if(GameScript.equippedIDs[0] == 379){//SHIELD
			finalstuff[0] += (gameScript.GetFinalStat(2) * 2);
			if(GameScript.mana >= 10){
			finalstuff[0] += gameScript.GetFinalStat(2);}
		}

		// Extra crit chance in percent for ids 369 and 372.
		int critonj = 0;if(GameScript.equippedIDs[0] == 369){
			critonj = 10;}
		else if(GameScript.equippedIDs[0] == 372){
			critonj = 20;}


			if(Menuu.curUniform == 1){critonj += 5;}
		// Range(0, 100) gives 0 to 99, so with no bonus, 95 to 99 crits, which is 5 percent. With
		// id 372 and uniform 1 (plus 25), it is 30 percent, and each point of MODS[11] adds 0.9.
		if(UnityEngine.Random.Range(0, 100) + GameScript.MODS[11] * 0.9f + critonj >= 95){
			if(GameScript.equippedIDs[0] == 373){//BOOK
			gameScript.RecoverHP(5);
			}
			else if(GameScript.equippedIDs[0] == 378){//MIMIC CLAMP
			GameScript.mana = GameScript.maxmana;gameScript.UpdateMana();
			}
			GetComponent<AudioSource>().PlayOneShot(critSound, Menuu.soundLevel / 10);
			Instantiate(crit, transform.position, Quaternion.identity);float g = 0;
			if(GameScript.equippedIDs[0] == 372){
			g = 0.5f;
			}
			// The multiplier is 1.5 plus 0.05 for each point of MODS[12], plus 0.5 for id 372.
			// With 4 points, 80 becomes 136, or 176 with id 372.
			finalstuff[0] *= (1.5f + GameScript.MODS[12] * 0.05f + g);

		}
		// Debug mode replaces all of the above with 99999.
		if(GameScript.debugMode){finalstuff[0] = 99999f;}
		if(Network.isServer){
			// The server applies damage itself, while clients ask the server to run TD.
			c.gameObject.SendMessage("TD", finalstuff);
		}
		else{
			c.gameObject.GetComponent<NetworkView>().RPC("TD", RPCMode.Server, finalstuff);
		}}
}
