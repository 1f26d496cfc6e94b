using UnityEngine;

public class arrow : MonoBehaviour {

	public GameObject arrows;
	// Use this for initialization
	void Start () {
		arrows.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		// This only applies to level 3. Either front wheel shows the arrows, and nothing here
		// hides them again.
		if (Preferences.Instance.Level == 3) {
			if (other.gameObject.name == "Wheel_FL" || other.gameObject.name == "Wheel_FR") {
				arrows.SetActive (true);
			}
		}

	}


}
