using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the level: the countdown, pause, game over, level complete, replay, next level and menu.
/// </summary>
public class GameLogic : MonoBehaviour {

	private bool videoPlayed;
	public GameObject pausedDial;

	public GameObject GameOverDial;
	public GameObject LevelCompleteDial;
	public GameObject nxtBtn;

	public Text timerText;

	public GameObject loading;

	/// <summary>
	/// The seconds left on the clock. timer takes one off each second.
	/// </summary>
	public int levelTime=200;

	private bool flagGameOver;

	public GameObject levelComplete;

	public void showLevelComplete(){
		StartCoroutine ("levelCompleteCoo");
	}

	IEnumerator levelCompleteCoo(){
		levelComplete.SetActive (true);
		FindObjectOfType<RCCCarControllerV2> ().enabled = false;
		yield return new WaitForSeconds (3);
		levelComplete.SetActive (false);
		FindObjectOfType<RCCCarControllerV2> ().enabled = true;
	}


	public GameObject tut_Canvas;

	// Use this for initialization
	void Start () {

		// Time.timeScale is global and outlives scene loads, and pause and game over set it to 0.
		Time.timeScale = 1;
		AudioListener.pause = false;//unpause the game

		// InvokeRepeating follows scaled time, so the countdown halts while timeScale is 0.
		InvokeRepeating ("timer", 1f, 1f);

		loading.SetActive (false);

		ConsoliAds.Instance.HideBanner();

		levelCompleteCoo ();


		Debug.Log ("Enter in Level" + Preferences.Instance.LevelUnlock);
	}

	 IEnumerator HuntDone(){
		
		yield return new WaitForSeconds (3f);
		
		OnLevelComplete ();
	}
	
	IEnumerator HuntFailed(){
		yield return new WaitForSeconds (3f);

		OnGameOver ();
	}
		
	void timer(){

		if (levelTime > 0) {
			levelTime--;
		} else {
			// This runs when the clock hits 0. It sets timeScale to 0, which stops further ticks.
			OnGameOver ();		
		}
		timerText.text = levelTime.ToString ();
	}
	
	public void addtimer (){
		levelTime = levelTime+30;
		
	}


	IEnumerator LateLevelComplete(){
		yield return new WaitForSeconds (3);
		OnLevelComplete ();
	}


	public void OnGamePause(){
		
		tut_Canvas.SetActive (false);
		GameObject.Find("BG").GetComponent<AudioSource>().Stop();
		FindObjectOfType<RCCCarControllerV2> ().EngineSoundOff ();
		pausedDial.SetActive(true);

		// LateShowAd waits in real time, so the ad shows while timeScale is 0 below, unless
		// OnGameResume stops all coroutines before then.
		StartCoroutine(LateShowAd(1,2));


		Time.timeScale = 0;

	}

	public void OnGameOver(){
		Debug.Log ("Ente in Game Over Method");
		flagGameOver = true;
		GameOverDial.SetActive(true);
		StartCoroutine (LateShowAd (2, 3));

		GameObject.Find("BG").GetComponent<AudioSource>().Stop();
		
	
		FindObjectOfType<RCCCarControllerV2> ().EngineSoundOff ();

		Debug.Log ("Ente in Game Over Method _________________2");
		tut_Canvas.SetActive (false);
	
		FindObjectOfType<RCCCarControllerV2> ().gameObject.GetComponent<Rigidbody>().isKinematic = true;

		Time.timeScale = 0;
	}

	public void Btn_Watch_Video_For_Resume()
	{
		bool UnityAdPlayed = false;
		if (!UnityAdPlayed) {
			bool chartboost = false;
			if (chartboost) {
				videoPlayed = true;
			}
		}

		if (UnityAdPlayed) {
			videoPlayed = true;
		}
		if (videoPlayed) {
			GameOverDial.SetActive (false);
			videoPlayed = false;
			GameObject.Find ("GAMEOVER").GetComponent<AudioSource> ().Stop ();
			FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().isKinematic = false;


			addtimer ();
		}
		GameObject.Find ("BG").GetComponent<AudioSource> ().Play ();
				
		FindObjectOfType<RCCCarControllerV2> ().EngineSoundOn ();
				
		Time.timeScale = 1;

	}

	IEnumerator ActivateGameoverCollider(){
		Debug.Log ("Yessssss");
		yield return new WaitForSeconds (10);

	}

	public void OnLevelComplete(){
		Debug.Log ("Enter in Level" + Preferences.Instance.LevelUnlock);

		// Level 6 is the last one, so there is no next button.
		if (Preferences.Instance.Level == 6) {
			nxtBtn.SetActive(false);
					}

		int level = Preferences.Instance.LevelUnlock;

		// Unlocking only moves forward when the highest unlocked level is finished, and it stops
		// at 6. For example, with LevelUnlock at 3, finishing level 3 makes it 4, while replaying
		// level 2 leaves it at 3.
		if (Preferences.Instance.Level == level && Preferences.Instance.Level < 6) {
			Preferences.Instance.LevelUnlock++;
		}

		tut_Canvas.SetActive (false);

		LevelCompleteDial.SetActive(true);
		StartCoroutine (LateShowAd (2, 4));
		// The countdown ends with the level, so it can't end the game on the complete dialog.
		CancelInvoke ("timer");

	}

	public void OnGameResume(){
		
		Time.timeScale = 1;
		GameObject.Find ("GAMEOVER").GetComponent<AudioSource>().Stop();
		GameObject.Find ("BG").GetComponent<AudioSource>().Play();

		FindObjectOfType<RCCCarControllerV2>().EngineSoundOn ();

		Debug.Log("On Game Resume Called !");
		Preferences.Instance.Reward = false;
		// This also cancels any pending ad from LateShowAd and a running levelCompleteCoo, which
		// starts again while its banner shows, so the car is handed back.
		StopAllCoroutines ();
		if (levelComplete.activeSelf) {
			StartCoroutine ("levelCompleteCoo");
		}
		pausedDial.SetActive(false);

		tut_Canvas.SetActive (true);
	}
	
	public void OnGameReplay(){
		// The static Animation1 flags survive the reload, so they are reset here for the intro to
		// play again.
		Animation1.canSkip = true;
		Animation1.playIntro = true;
		Animation1.autoHandOver = true;
		loading.SetActive (true);

		Application.LoadLevel (Application.loadedLevel);
	}

	public void OnNextLevel(){
		loading.SetActive (true);

		// The same scene is reloaded. Which level plays depends on Preferences.Instance.Level.
		Preferences.Instance.Level++;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void MainMenu(){
		// As in OnGameReplay, so that the level-1 intro plays when level 1 is chosen again.
		Animation1.playIntro = true;
		loading.SetActive (true);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Shows an ad after delay seconds of real time, as timeScale is 0 on pause and game over.
	/// sequence is passed through to ShowAd.
	/// </summary>
	IEnumerator LateShowAd(int delay, int sequence){
		yield return new WaitForSecondsRealtime (delay);
		ConsoliAds.Instance.ShowAd (sequence);
	}


}
