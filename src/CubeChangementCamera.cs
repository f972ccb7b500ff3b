/*
 * When the object named bowlingBall leaves this trigger, the view switches to a random near
 * camera. MainCameraGame then records, Barre is hidden, the scores are hidden, and
 * autoDestructVelocity runs on the current pins.
 */
using UnityEngine;

public class CubeChangementCamera : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerExit(Collider other) {

		
		if(other.name=="bowlingBall")
		{
			// Random.Range with ints excludes the upper bound, so 0 to 4 picks one of five
			// cameras. CameraNear002 is never chosen here.
			switch (Random.Range(0,5))
			{
				case 0: CameraManager.setCamera(CameraManager.enumCamera.CameraNear001); break;
				case 1: CameraManager.setCamera(CameraManager.enumCamera.CameraNear003); break;
				case 2: CameraManager.setCamera(CameraManager.enumCamera.CameraNear004); break;
				case 3: CameraManager.setCamera(CameraManager.enumCamera.CameraNear005); break;
				case 4: CameraManager.setCamera(CameraManager.enumCamera.CameraNear006); break;
			}
			
			MainCameraGame.instance.Record();
			
			MainCameraGame.instance.Barre.SetActiveRecursively(false);
			ScoreManager.instance.hideScoresNow();
			MainCameraGame.instance.currentPins.GetComponent<PinManager>().autoDestructVelocity();
		}

	}
}
