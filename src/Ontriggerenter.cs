/*
 * Detects when the car finishes in a target zone. OnTriggerEnter marks each front wheel as it
 * enters. Once both are in and the car has almost stopped, Update ends the level through GameLogic
 * and swaps the music.
 */
using UnityEngine;

public class Ontriggerenter : MonoBehaviour{
	int count;
	int count1;
	public bool tyre;
	public bool tyre1;
	
	GameLogic gameLogicInstance; 
	bool completed;
	public void Start(){
		completed = false;
		tyre = false;
		tyre1 = false;
		gameLogicInstance = GameObject.Find ("Gamelogic").GetComponent<GameLogic>();
		
	}
	
	public void Update(){
		// Once both wheels are in and the car drops below 0.1 m/s, the level is completed, once:
		// completed is set.
		if (tyre && tyre1 && completed == false) {
			if(FindObjectOfType<RCCCarControllerV2> ().gameObject.GetComponent<Rigidbody> ().velocity.magnitude < 0.1f){
				completed = true;
				Debug.Log("game end");
				GameObject.Find("Gamelogic").GetComponent<GameLogic> ().showLevelComplete();
				gameLogicInstance.OnLevelComplete ();
				GameObject.Find ("BG").GetComponent<AudioSource> ().Stop ();
			
				FindObjectOfType<RCCCarControllerV2> ().EngineSoundOff ();
				GameObject.Find ("GAMECOMPLETE").GetComponent<AudioSource> ().Play ();
			}else{
				Debug.Log(FindObjectOfType<RCCCarControllerV2>().gameObject.name);
			}
			
		}
	}
	
	void OnTriggerEnter(Collider other){
		// Only levels 1 to 6 count, and wheels are recognised by the object names Wheel_FR and
		// Wheel_FL.
		if (Preferences.Instance.Level == 1 || Preferences.Instance.Level == 2 || Preferences.Instance.Level == 3 || Preferences.Instance.Level == 4 || Preferences.Instance.Level == 5 || Preferences.Instance.Level == 6) {
			
			Debug.Log ("enter");
			if (other.gameObject.name == "Wheel_FR") {
				Debug.Log ("enter1");
				tyre = true;
			}
			if (other.gameObject.name == "Wheel_FL") {
				Debug.Log ("enter2");
				tyre1 = true;
			}
		}
		
	}
	
	/// <summary>
	/// Any collider tagged tyre collider that leaves clears both flags, so both wheels must enter
	/// again before the check in Update can pass.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.gameObject.tag == "tyre collider"){
			tyre = false;
			tyre1 = false;
		}
	}
}
