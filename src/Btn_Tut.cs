/*
 * Turns press-and-hold on a tutorial button into progress. Input rises while the pointer is down
 * and falls when it is up. Once it passes time, the button completes and asks Tutorial_Manager for
 * the next task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

using UnityEngine.SceneManagement;
public class Btn_Tut : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
	
	public float sensitivity=0.5f;
	public float input;
	private bool pressing;
	public float time;
	private bool complete;
	public static bool waitEnable;
	
	
	public void OnPointerDown(PointerEventData eventData){
		pressing = true;
	}
	public void OnPointerUp(PointerEventData eventData){
		pressing = false;
		
		
	}
	
	
	// Use this for initialization
	void Start () {
		waitEnable = true;
		complete = false;
		
	}
	
	// Update is called once per frame
	void Update (){
		if (complete == false) {
			if (pressing) {
				input += Time.deltaTime * sensitivity;
			} else {
				input -= Time.deltaTime * sensitivity;
			}
			if (input < 0) {
				input = 0;
			}
			// Input is kept between 0 and time. With sensitivity 0.5 and time 1, about two seconds
			// of holding completes it, and complete then stops all further updates.
			if (input > time) {
				input = time;
				complete = true;

				StartCoroutine (wait ());
			}
		}
		
	}

	IEnumerator wait(){
		if (waitEnable) {
			yield return new WaitForSeconds (0.0000001f);
			waitEnable = false;

		} else {
			yield return new WaitForSeconds (0.0000001f);
		}

		GameObject.Find ("Tutorial_Manager").GetComponent<Tutorial_Manager> ().ShowNextTask ();
	}
}
