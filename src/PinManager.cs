/*
 * Holds one rack's pins and their lights as index-aligned arrays. It reports whether any pin is
 * still moving, how many pins stand and which pin numbers those are. Destroyed pins leave null
 * slots, which every loop skips. autoDestructVelocity freezes all pins after 4 seconds of unpaused
 * time.
 */
using UnityEngine;
using System.Collections;

public class PinManager : MonoBehaviour {
	
	public GameObject[] pins;
	public GameObject[] pinLights;
	public int MovingCount;
	
	public int PinUpCount;
	public System.Collections.ArrayList pinsUpNumbers;
	
	bool forceStop;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// forceStop is set by the delayed freeze. It makes the next call report no movement once, then
	/// resets; otherwise the method counts the pins whose rigidbody is awake.
	/// </summary>
	public bool isMovingPins(){
		if(forceStop){
			forceStop = false;
			return false;
		}else{
			MovingCount = 0;
			for(int i=0;i<pins.Length;i++){
				if(pins[i] != null)
				{
					if(!pins[i].GetComponent<Rigidbody>().IsSleeping())
					{
						MovingCount+=1;	
					}
				}
			}
			
			return (MovingCount>0);
		}
	}
	
	public int countPinUp()
	{
		PinUpCount = 0;
		// The list is rebuilt on every call, so callers must call this method before they read
		// pinsUpNumbers.
		pinsUpNumbers = new System.Collections.ArrayList();
		
		for(int i=0;i<pins.Length;i++){
			if(pins[i] != null){
				if(!pins[i].GetComponent<Pin>().hasFall()){
					pinsUpNumbers.Add(pins[i].GetComponent<Pin>().pinNumber);
					PinUpCount+=1;
				}else{
					//turn off light
					pinLights[i].SetActiveRecursively(false);
				}
			}
		}
		
		return PinUpCount;
	}
	
	public void setLights(){
		for(int i=0;i<pins.Length;i++){
			if(pins[i] == null){
				//turn off light
				pinLights[i].SetActiveRecursively(false);
			}
		}
	}
	
	public void StopPin(){
		for(int i=0;i<pins.Length;i++)
		{
			// Knocked-down pins are destroyed and leave null entries.
			if(pins[i] != null)
				pins[i].SendMessage("StopPin");
		}
	}
	
	public void autoDestructVelocity() {
		StartCoroutine("autoDestructVelocityThread");
	}
	
	IEnumerator autoDestructVelocityThread() {
		yield return new WaitForSeconds(4);
		// pause mode, we wait until game is enabled;
		if(MainCameraGame.instance.isPaused){
			// While paused, it checks again every 4 seconds, so the freeze happens at the first
			// check after the game resumes.
			StartCoroutine(autoDestructVelocityThread());
		}else{
			for(int i=0;i<pins.Length;i++){
				if(pins[i] != null){
					pins[i].GetComponent<Rigidbody>().useGravity = false;
					pins[i].GetComponent<Rigidbody>().Sleep();
					pins[i].GetComponent<Rigidbody>().velocity = Vector3.zero;
				}
			}
			forceStop = true;
		}
	}
	
}
