using UnityEngine;

public class nosound : MonoBehaviour
{
	
	private bool canPlay;
	// Use this for initialization
	void Start ()
	{
		canPlay=true;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	/// <summary>
	/// canPlay lets the sound play once per entry; leaving resets it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (canPlay && other.gameObject.tag == "Player")
		{
			GameObject.Find("COLLISION").GetComponent<AudioSource>().Play();
			canPlay=false;
		}
	}
	void OnTriggerExit (Collider other)
	{	
		if(other.gameObject.tag=="Player")
		{
			canPlay=true;
		}
	}
}
