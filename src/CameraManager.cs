/*
 * Keeps a static reference to the scene's camera set and switches the view so that one of seven
 * cameras is active. Start stores this component in the static instance, so setCamera and
 * getCamera work only after Start has run. The Cameras array is filled in the inspector and must
 * hold at least seven entries whose order matches enumCamera.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	
	/// <summary>
	/// Each value's position, 0 to 6, is the index into Cameras that setCamera and getCamera use.
	/// </summary>
	public enum enumCamera {MainCamera,CameraNear001,CameraNear002,CameraNear003,CameraNear004,CameraNear005,CameraNear006}
	public Camera[] Cameras;
	
	static CameraManager instance;
	
	// Use this for initialization
	void Start () {
		
		instance = this;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Resets every camera to depth -10 and inactive, then gives the chosen one depth 1 and
	/// activates it again. For example, CameraNear003 leaves Cameras[3] as the only active camera
	/// and the one with the highest depth.
	/// </summary>
	public static void setCamera(enumCamera cam)
	{
		
		instance.Cameras[0].depth = -10;
		instance.Cameras[1].depth = -10;
		instance.Cameras[2].depth = -10;
		instance.Cameras[3].depth = -10;
		instance.Cameras[4].depth = -10;
		instance.Cameras[5].depth = -10;
		instance.Cameras[6].depth = -10;
		
		
		instance.Cameras[0].gameObject.SetActiveRecursively(false);
		instance.Cameras[1].gameObject.SetActiveRecursively(false);
		instance.Cameras[2].gameObject.SetActiveRecursively(false);
		instance.Cameras[3].gameObject.SetActiveRecursively(false);
		instance.Cameras[4].gameObject.SetActiveRecursively(false);
		instance.Cameras[5].gameObject.SetActiveRecursively(false);
		instance.Cameras[6].gameObject.SetActiveRecursively(false);
		
		switch (cam)
		{
		case enumCamera.MainCamera :
			instance.Cameras[0].depth = 1;
			instance.Cameras[0].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear001 :
			instance.Cameras[1].depth = 1;
			instance.Cameras[1].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear002 :
			instance.Cameras[2].depth = 1;
			instance.Cameras[2].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear003 :
			instance.Cameras[3].depth = 1;
			instance.Cameras[3].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear004 :
			instance.Cameras[4].depth = 1;
			instance.Cameras[4].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear005 :
			instance.Cameras[5].depth = 1;
			instance.Cameras[5].gameObject.SetActiveRecursively(true);
			break;
		case enumCamera.CameraNear006 :
			instance.Cameras[6].depth = 1;
			instance.Cameras[6].gameObject.SetActiveRecursively(true);
			break;
		}
	}
	
	
	/// <summary>
	/// Maps the enum to the same index that setCamera uses. Null is returned only for a value cast
	/// from an int outside 0 to 6.
	/// </summary>
	public static Camera getCamera(enumCamera cam)
	{
		
		switch (cam)
		{
		case enumCamera.MainCamera:
			return instance.Cameras[0];
		case enumCamera.CameraNear001 :
			return instance.Cameras[1];
		case enumCamera.CameraNear002 :
			return instance.Cameras[2];
		case enumCamera.CameraNear003 :
			return instance.Cameras[3];
		case enumCamera.CameraNear004 :
			return instance.Cameras[4];
		case enumCamera.CameraNear005 :
			return instance.Cameras[5];
		case enumCamera.CameraNear006 :
			return instance.Cameras[6];
		}
		
		return null ;
	}
}
