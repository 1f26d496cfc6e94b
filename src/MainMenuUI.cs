/*
 * Drives the main menu. On start it shows the menu, hides the exit and help dialogs, uses stored
 * counters to decide whether to show the rate-us dialog, sets up ads and counts the visit. Buttons
 * then open links, dialogs and scenes, and isMainMenuEnable tracks whether a dialog covers the
 * menu.
 */
using UnityEngine;

public class MainMenuUI : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject HelpScreen;


	bool isMainMenuEnable;

	// Use this for initialization
	void Start () {
		mainMenu.SetActive (true);
		exitDial.SetActive (false);
		rateUsDial.SetActive (false);
		HelpScreen.SetActive (false);
		isMainMenuEnable = true;

		Time.timeScale = 1;
		AudioListener.pause = false;//unpause the game

		// RateUs counts menu visits and is only incremented at the end of Start, so the dialog
		// never shows on the first visit. After the player has rated (isRate 1), it shows on every
		// seventh visit, as at RateUs 7 or 14; otherwise it shows on every later visit.
		if (Preferences.Instance.RateUs == 0) {
			rateUsDial.SetActive (false);
		} else if (Preferences.Instance.isRate == 1) {
			if (Preferences.Instance.RateUs % 7 == 0) {
				rateUsDial.SetActive (true);
				isMainMenuEnable = false;
			} else {
				rateUsDial.SetActive (false);
			}
		} else {
			rateUsDial.SetActive (true);
			isMainMenuEnable = false;
		}


		ConsoliAds.Instance.HideBanner ();
		ConsoliAds.Instance.ShowBanner ();
		ConsoliAds.Instance.ShowAd (0);
		ConsoliAds.Instance.LogScreen ("MenuScene");
		Preferences.Instance.RateUs++;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame the key is held, so the exit dialog stays requested while
		// Escape is down.
		if (Input.GetKey (KeyCode.Escape)) {
			exitDial.SetActive (true);
			isMainMenuEnable = false;
		}
	}

	public void Play(){
		GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (1);
		ConsoliAds.Instance.ShowAd (1);
	}

	public void MoreFun(){
		GetComponent<AudioSource> ().Play ();
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL());
	}

	public void RateUs(){
		GetComponent<AudioSource> ().Play ();
		Preferences.Instance.isRate = 1;
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
	}

	public void Help(){
		GetComponent<AudioSource>().Play();

		GetComponent<AudioSource>().Play();
		HelpScreen.SetActive(true);
	}

	public void CloseHelp()
	{
		GetComponent<AudioSource>().Play();
		HelpScreen.SetActive(false);
		isMainMenuEnable = true;
	}

	public void Exit(){
		exitDial.SetActive (true);
	}

	public void CloseLevelSelection ()
	{
		mainMenu.SetActive (true);
		ConsoliAds.Instance.ShowAd (0);
	}

	public void NoExit(){
		exitDial.SetActive (false);
		isMainMenuEnable = true;
	}

	public void YesExit(){
		GetComponent<AudioSource> ().Play ();
		Application.Quit ();
	}

	/// <summary>
	/// Setting isRate to 1 makes Start show the dialog only on every seventh visit from then on.
	/// </summary>
	public void RateUsNow(){
		Preferences.Instance.isRate = 1;
		Application.OpenURL (ConsoliAds.Instance.RateUsURL());
		rateUsDial.SetActive (false);
		isMainMenuEnable = true;
	}

	public void RateUsLater(){
		rateUsDial.SetActive (false);
		isMainMenuEnable = true;
	}

	public void RemoveAds(){
		GetComponent<AudioSource> ().Play ();
	}

	public void Restore(){

	}

	public void Open (){

		Debug.Log ("Inside Open");
		gameObject.GetComponent<Animator> ().Play ("MainMenu 1");

	}

	public void Close (){

		gameObject.GetComponent<Animator> ().Play ("MainMenu 2");

	}
}
