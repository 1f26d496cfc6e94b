/*
 * Reacts to any collision when this object carries the "Car Collider" tag. With finalpark set, it
 * calls OnLevelComplete, silences music and engine, and plays the completion clip. Otherwise, and
 * only once, it shows the LevelComplete banner and level3 for five seconds, then hides the banner
 * and currLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Soomla;
using UnityEngine.Advertisements;


public class level3Logic : MonoBehaviour {

	public GameObject level3;
    public GameObject Dialoguebox;
	private GameLogic gameLogicInstance;
	public GameObject currLevel;
    public bool finalpark;
    /// <summary>
    /// Never reset in this class, so each instance advances to the next stage at most once.
    /// </summary>
    private bool nextStageShown;
    public GameObject LevelComplete;
    void Start () {
        nextStageShown = false;
        gameLogicInstance = GameObject.Find("Gamelogic").GetComponent<GameLogic> ();
	}


    void Update()
    {
    }
    IEnumerator ActivateNxtLevel()
    {
        LevelComplete.SetActive(true);
        level3.SetActive(true);
        yield return new WaitForSeconds(5);
        LevelComplete.SetActive(false);
        // level3 was activated before the wait, so both levels are active for those five seconds.
        currLevel.SetActive(false);
    }
    IEnumerator DialogueBox()
    {
        yield return new WaitForSeconds(0.5f); 
    }
	void OnCollisionEnter()
	{
        // Checks this object's own tag, not the other collider's, so any contact counts.
        if (gameObject.tag == "Car Collider")
        {
            Debug.Log("occured");
            if (finalpark)
            {
                gameLogicInstance.OnLevelComplete();
                GameObject.Find("BG").GetComponent<AudioSource>().Stop();
                FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
                GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
            }
            else if (!nextStageShown)
            {
                nextStageShown = true;
                StartCoroutine(ActivateNxtLevel());
            }
        }
	}
}
