/*
 * Ends the run when an object tagged Player hits this object. The first hit stops the background
 * music and engine sound and plays a crash clip. It then starts two coroutines: one calls
 * OnGameOver a second later, and the other re-arms the check after four seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla;
using UnityEngine.Advertisements;

public class gameovercheck : MonoBehaviour
{
	
	/// <summary>
	/// This flag and detactGameover are always set and cleared together. The first branch needs
	/// both true; the second needs both false.
	/// </summary>
	public bool detecttimeoever;	
	public   bool detactGameover;
	private GameLogic gameLogicInstance;
	private bool armed=true;
	// Use this for initialization
	void Start ()
	{
		armed=true;
		detactGameover=true;
		detecttimeoever=true;
		// Looked up by object name once in Start, and used later by sound().
		gameLogicInstance = GameObject.Find ("Gamelogic").GetComponent<GameLogic>();
	}
	void OnCollisionEnter(Collision other)
	{	
		if (other.gameObject.tag == "Player" && detactGameover &&detecttimeoever)

		{		
			// armed lets only one hit start the game-over sequence until resetGameover runs.
			if(armed)
			{
				detactGameover=false;
				detecttimeoever=false;
				armed=false;
				Debug.Log ("collide with other barriers");
				GameObject.Find("BG").GetComponent<AudioSource>().Stop();		
				FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
				// A child named "Barrier" selects the NEWCOLLISION clip; without one, the
				// COLLISION clip plays.
				if(gameObject.transform.FindChild("Barrier")!=null)
				{
					GameObject.Find("NEWCOLLISION").GetComponent<AudioSource>().Play();
				}
				else
				{
					GameObject.Find("COLLISION").GetComponent<AudioSource>().Play();
				}
				StartCoroutine(sound());
				StartCoroutine(resetGameover());
			}
		}
		else if (other.gameObject.tag == "Player" && !detactGameover &&!detecttimeoever)
		{
			if(gameObject.transform.FindChild("Barrier")!=null)
			{
				GameObject.Find("NEWCOLLISION").GetComponent<AudioSource>().Play();
			}
			else
			{
				GameObject.Find("COLLISION").GetComponent<AudioSource>().Play();
			}
		}
	}

	IEnumerator sound()
	{
		yield return new WaitForSeconds(1);
		// Game over fires one second after the hit, well before resetGameover re-arms at four
		// seconds.
		gameLogicInstance.OnGameOver();
		GameObject.Find("GAMEOVER").GetComponent<AudioSource> ().Play ();
	}
	IEnumerator resetGameover()
	{
		// Re-arms 4 seconds after the hit; until then a hit only plays the crash sound again.
		yield return new WaitForSeconds(4);
		detactGameover=true;
		detecttimeoever=true;
		armed=true;
	}
}
