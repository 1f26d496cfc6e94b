/*
 * Ends the level through GameLogic and switches the music on any collision, but only when this
 * object's own tag, not the other object's, is car Collider.
 */
using UnityEngine;

public class check : MonoBehaviour {

	GameLogic gameLogicInstance;

	// Use this for initialization
	void Start () {
		 gameLogicInstance = GameObject.Find ("Gamelogic").GetComponent<GameLogic>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){

		if (this.gameObject.tag == "car Collider") {
			Debug.Log ("Collision Occur");
						gameLogicInstance.OnLevelComplete ();
						GameObject.Find ("BG").GetComponent<AudioSource> ().Stop ();
						GameObject.Find ("GAMECOMPLETE").GetComponent<AudioSource> ().Play ();
				}
	}
}
