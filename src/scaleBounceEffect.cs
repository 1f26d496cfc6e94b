/*
 * Starts two looping iTween ping-pong scale animations on objects found by name. From Start,
 * "backgrnd" scales linearly toward 0.9. From Awake, "playbtn" scales toward 0.5 with an elastic
 * ease.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla;
using UnityEngine.Advertisements;

public class scaleBounceEffect : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	
	{//scaling
		iTween.ScaleTo (GameObject.Find ("backgrnd"), iTween.Hash("x", 0.9, "y", 0.9, "islocal",true, "easeType", iTween.EaseType.linear,"LoopType", iTween.LoopType.pingPong, "time", 1.0f,"oncompletetarget",gameObject ));
	}

	/// <summary>
	/// Awake runs before Start, so the button starts animating first.
	/// </summary>
	void Awake ()
	{
		StartCoroutine (title ());
	}
	
	IEnumerator title ()
	{	
		iTween.ScaleTo(GameObject.Find("playbtn"),iTween.Hash("x", 0.5f, "y",0.5f,"z",0.5f,"easeType",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong,	"time", 1.0f,"oncompletetarget",gameObject ));
		yield return new WaitForSeconds (2);
	}
	void Update ()
	{
	}
}
