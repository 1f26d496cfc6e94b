// Stand-in for the car controller asset: the car's controller and camera, with only what the game's
// scripts call. The car does not drive; the host sets its speed.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {

	public void EngineSoundOff () {
		GetComponent<AudioSource> ().Stop ();
	}

	public void EngineSoundOn () {
		GetComponent<AudioSource> ().Play ();
	}
}

public class RCCCarCamera : MonoBehaviour {
}
