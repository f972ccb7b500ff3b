/*
 * Escape toggles pause through MainCameraGame.instance.switchPause, except while the list opened
 * by ZALRIVIAListOpen is showing; opening and closing that list call hidePub and showPub on
 * PluginScript and track it in zalriviaIsOpen.
 */
using UnityEngine;
  
public class UIpauseScript : MonoBehaviour
{
    public bool zalriviaIsOpen;

    void Start ()
    {
      
    }
	
    void ZALRIVIAListOpen ()
    {
        PluginScript.Instance.hidePub();
        zalriviaIsOpen = true;
    }	
    void ZALRIVIAListClose ()
    {
        PluginScript.Instance.showPub();
        zalriviaIsOpen = false;
    }
    // Update is called once per frame
    void Update ()
    {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            if (zalriviaIsOpen)
                return;
            MainCameraGame.instance.switchPause ();
            return;
        }
    }
}
