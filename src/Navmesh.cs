using UnityEngine;

public class Navmesh : MonoBehaviour {

	public GameObject target;
	NavMeshAgent agent;
	// Use this for initialization
	void Start () {
		// The destination is taken once, at Start. If target moves later, the agent doesn't
		// follow.
		GetComponent<NavMeshAgent>().SetDestination(target.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
