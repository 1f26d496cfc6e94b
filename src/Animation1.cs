using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Plays the short intro for levels 1 to 6. Car control and the camera are turned off, a dialogue
/// box is shown, and then control is handed back.
/// </summary>
public class Animation1 : MonoBehaviour {
	RCCCarControllerV2 controller;
	RCCCarCamera camera;
	/// <summary>
	/// These flags are static, so they keep their values across scene reloads.
	/// GameLogic.OnGameReplay sets all three back to true, and GameLogic.MainMenu sets playIntro.
	/// </summary>
	public static bool playIntro = true;
	public string level = string.Empty;


	public GameObject canvas;
	public GameObject canvas1;
	public GameObject skipbtn;
	public GameObject arrow;
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject dialoguebox;
	public GameObject skipbutton;
	public GameObject image;
	 public static bool autoHandOver=true;
	 public static bool canSkip=true;

	// Use this for initialization
	
	void Start () {
		 
		 // Awake runs before Start, so the check on playIntro in Awake reads the value it had
		 // before this reset.
		 canSkip = true;
		playIntro = true;
		autoHandOver=true;
		// Each coroutine checks Preferences.Instance.Level itself and ends at once if it doesn't
		// match, so only one of them acts.
		StartCoroutine (AnimationLevel2 ());
		StartCoroutine (AnimationLevel3 ());
		StartCoroutine (AnimationLevel4 ());

	}
	void Awake(){
		if (playIntro) {
			Debug.Log("abc"+level);
			StartCoroutine (AnimationLevel1 ());
		}
		
		
	}

	
	// Update is called once per frame
	void Update () {
		
		
	}
	/// <summary>
	/// canSkip makes skip run only once. Clearing autoHandOver stops the level-1 coroutine, still in
	/// its 11 second wait, from handing over control a second time.
	/// </summary>
	public void skip(){
		if (canSkip) {		
			canSkip=false;
			playIntro = false;
			StartCoroutine (skipYield());
			autoHandOver = false;


		}
	}

	IEnumerator skipYield(){
		skipbutton.SetActive(false);
		// The intro motion comes from these Animators, so they are turned off before the
		// controller and camera take over.
		FindObjectOfType<RCCCarControllerV2> ().GetComponent<Animator> ().enabled = false;
		FindObjectOfType<RCCCarCamera> ().GetComponent<Animator> ().enabled = false;


		camera = FindObjectOfType<RCCCarCamera> ();
		camera.enabled = true;
		arrow.SetActive (true);

		controller = FindObjectOfType<RCCCarControllerV2>();
		controller.enabled = true;

		canvas.SetActive (true);
		canvas1.SetActive (true);
		yield return new WaitForSeconds (1);


		
		dialoguebox.SetActive (true);
		yield return new WaitForSeconds (3);

		dialoguebox.SetActive (false);
	}

	IEnumerator AnimationLevel1(){

		Debug.Log("enter");
		if (Preferences.Instance.Level ==1) {
			skipbutton.SetActive(true);
			canvas.SetActive(false);
			canvas1.SetActive(false);
			arrow.SetActive (false);

			camera = FindObjectOfType<RCCCarCamera>();
			camera.enabled = false;
			
			controller = FindObjectOfType<RCCCarControllerV2>();
			controller.enabled = false;
		
			// After 11 seconds the intro hands over control by itself, unless skip already did and
			// cleared autoHandOver.
			yield return new WaitForSeconds(11);
			if(autoHandOver)
			{
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<Animator> ().enabled = false;
			FindObjectOfType<RCCCarCamera> ().GetComponent<Animator> ().enabled = false;
			camera.enabled = true;
			arrow.SetActive (true);
			skipbutton.SetActive(false);
			controller.enabled = true;
			
			canvas.SetActive(true);
			canvas1.SetActive (true);
			yield return new WaitForSeconds (1);

			dialoguebox.SetActive(true);
			yield return new WaitForSeconds (3);
			
			dialoguebox.SetActive(false);
			}
	}
}
	IEnumerator AnimationLevel2(){
		if (Preferences.Instance.Level ==2) {
			skipbutton.SetActive(false);
			arrow.SetActive (false);
			arrow1.SetActive (false);
			arrow2.SetActive (false);

			
			controller = FindObjectOfType<RCCCarControllerV2>();
			controller.enabled = false;

			dialoguebox.SetActive(true);
			yield return new WaitForSeconds(3);
			dialoguebox.SetActive(false);
			canvas.SetActive(true);
			controller.enabled = true;
			arrow.SetActive (true);
			arrow1.SetActive (true);
			arrow2.SetActive (true);
		}
	}

	IEnumerator AnimationLevel3(){
		if (Preferences.Instance.Level ==3) {
			skipbutton.SetActive(false);
			image.SetActive(false);
			canvas.SetActive(false);
			arrow.SetActive (false);

			controller = FindObjectOfType<RCCCarControllerV2>();
			
			controller.enabled = false;
			yield return new WaitForSeconds (3.5f);

			GameObject.Find ("skipbtn").GetComponent<Animation1> ().enabled = false;
			
			FindObjectOfType<RCCCarControllerV2> ().GetComponent<Animator> ().enabled = false;
			dialoguebox.SetActive(true);
			yield return new WaitForSeconds(3);
			dialoguebox.SetActive(false);
			controller.enabled = true;
			canvas.SetActive (true);
			arrow.SetActive (true);

		}
	}

	IEnumerator AnimationLevel4(){
		// Levels 4, 5 and 6 share the same intro.
		if (Preferences.Instance.Level ==4 || Preferences.Instance.Level ==5 || Preferences.Instance.Level ==6) {
			skipbutton.SetActive(false);
			image.SetActive(false);
			canvas.SetActive(false);
			
			controller = FindObjectOfType<RCCCarControllerV2>();
			
			controller.enabled = false;
			GameObject.Find ("skipbtn").GetComponent<Animation1> ().enabled = false;

			yield return new WaitForSeconds(1);

			dialoguebox.SetActive(true);

			yield return new WaitForSeconds(3);
			dialoguebox.SetActive(false);

			canvas.SetActive (true);
			controller.enabled = true;
			
		}
	}

}
