using UnityEngine;

public class nosound : MonoBehaviour
{
	
	private bool flag;
	// Use this for initialization
	void Start ()
	{
		flag=true;
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	/// <summary>
	/// flag lets the sound play once per entry; leaving resets it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (flag && other.gameObject.tag == "Player")
		{
			GameObject.Find("COLLISION").GetComponent<AudioSource>().Play();
			flag=false;
		}
	}
	void OnTriggerExit (Collider other)
	{	
		if(other.gameObject.tag=="Player")
		{
			flag=true;
		}
	}
}
