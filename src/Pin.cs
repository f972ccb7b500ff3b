/*
 * Decides whether one pin counts as knocked down, and plays its hit sound once. A pin is down
 * after it touches the gutter, which sets hasFalled for good, or when hasFall finds it tilted 15
 * degrees or more.
 */
using UnityEngine;

public class Pin : MonoBehaviour {
	public int pinNumber;
	public bool hasFalled;
	
	public AudioClip pin001 ;
	public AudioClip pin002 ;
	public AudioClip pin003 ;
	public AudioClip pin004 ;
	bool playedSound = false ;
	// Use this for initialization
	void Start () {
		hasFalled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(hasFalled) return ;
		
		if(collision.transform.tag == "pinToPlay" || collision.transform.tag == "Ball")
		{
			if(playedSound == false)
			{
				playedSound = true ;
				GetComponent<AudioSource>().PlayOneShot(pin002);
			}
		}
		
		if(collision.transform.tag == "Gutter")
		{
			hasFalled = true;
		}
	}
	
	public bool hasFall(){
		if(hasFalled){
			return true;
		}
		// Euler angles run from 0 to 360, so x = 350 counts as upright and x = 20 counts as down.
		if(transform.rotation.eulerAngles.x > 345 || transform.rotation.eulerAngles.x < 15){
			if(transform.rotation.eulerAngles.z > 345 || transform.rotation.eulerAngles.z < 15){
				return false;
			}else{
				return true;
			}
		}else{
			return true;
		}
	}
}
