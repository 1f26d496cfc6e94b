using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public Sprite lockSprite;
	public GameObject pleaseWait;

	public List<Button> selectionButtons = new List<Button>();

	// Use this for initialization
	void Start () {
		pleaseWait.SetActive (false);
		for (int i = 0; i < selectionButtons.Count; i++) {
			if (i < Preferences.Instance.LevelUnlock) {
				selectionButtons [i].enabled = true;
			} else {
				selectionButtons [i].enabled = false;
				selectionButtons [i].gameObject.transform.FindChild ("Lock").GetComponent<Image> ().sprite = lockSprite;
				selectionButtons [i].gameObject.transform.FindChild ("Lock").GetComponent<Image> ().enabled = true;
			}
		}
	}
	
	void LateUpdate () {
		if (Input.GetKey (KeyCode.Escape)) {
		}
	}

	void LevelsCommon(int LevelNumber){
		Preferences.Instance.Level = LevelNumber;

		pleaseWait.SetActive (true);

		StartDialog ();
		


		Application.LoadLevel (2);
	}

	public void backBtn_Method(){
		GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel -1);
	}
	
	public void Level1 () {
		GetComponent<AudioSource> ().Play ();
		LevelsCommon (1);
	}

	public void Level2 () {
		GetComponent<AudioSource> ().Play ();

		LevelsCommon (2);
	}
	public void Level3 () {
		GetComponent<AudioSource> ().Play ();

		LevelsCommon (3);
	}
	public void Level4 () {
		GetComponent<AudioSource> ().Play ();

		LevelsCommon (4);
	}
	public void Level5 () {
		GetComponent<AudioSource> ().Play ();

		LevelsCommon (5);
	}
	public void Level6 () {
		GetComponent<AudioSource> ().Play ();

		LevelsCommon (6);
	}

	public static void StartDialog(){
		#if UNITY_ANDROID && !UNITY_EDITOR
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		
		#endif
		
		#if UNITY_ANDROID && !UNITY_EDITOR
		Handheld.StartActivityIndicator();
		
		#endif
	}
	
	   
}
