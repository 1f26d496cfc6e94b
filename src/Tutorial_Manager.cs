/*
 * Steps a level-1 tutorial through its tasks. Each call to ShowNextTask turns off the previous
 * task's button and panel and turns on the next. After the last task, it plays the simple_tut
 * panels in turn.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial_Manager : MonoBehaviour {
	public GameObject[] task_Btns;
	public GameObject[] simple_tut;
	public GameObject[] task_tut;
	int tut_num	;
	bool enable = true;
	
	void Start () {

		Time.timeScale = 1;
		if (Preferences.Instance.Level == 1) {
			Debug.Log("Yes1");
			foreach(GameObject e in simple_tut){
				e.SetActive(false);
			}

			StartCoroutine(wait());

				}
				
			}

	IEnumerator wait(){
		yield return new WaitForSeconds (0.1f);
		ShowNextTask ();
	}
	public void ShowNextTask()	{
		 // When tut_num equals task_tut.Length, the final task is done, so it is shut down.
		 // Show_Tut then shows each simple_tut panel for 5 seconds after a 2 second pause.
		 if (tut_num == task_tut.Length) {
			task_Btns[tut_num-1].GetComponent<Btn_Tut>().enabled=false;
			task_tut[tut_num-1].SetActive(false);			
			StartCoroutine(Show_Tut());
		}
		if(tut_num<task_Btns.Length && tut_num<task_tut.Length){
			if(tut_num>0){
				task_Btns[tut_num-1].GetComponent<Btn_Tut>().enabled=false;
				task_tut[tut_num-1].SetActive(false);
			}
			
			task_Btns[tut_num].GetComponent<Button>().interactable = true;
			task_Btns[tut_num].GetComponent<Btn_Tut>().enabled=true;
			task_tut[tut_num].SetActive(true);
			tut_num++;
			
			
		}
		
	}
	IEnumerator Show_Tut(){
		yield return new WaitForSeconds(2);
		
		int i=0;
		while(i<simple_tut.Length){
			simple_tut[i].SetActive(true);
			
			yield return new WaitForSeconds(5);
			simple_tut[i].SetActive(false);
			i++;	
		}
		yield return new WaitForSeconds(1);
		
	}
	
	
}
