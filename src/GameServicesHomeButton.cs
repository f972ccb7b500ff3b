/*
 * Keeps one instance and, on every enable, shows sprite gpgs_on or gpgs_off according to whether
 * PluginScript reports a signed-in player; enable and disable set the sprite directly.
 */
using UnityEngine;

public class GameServicesHomeButton : MonoBehaviour
{
    private static GameServicesHomeButton instance;
    public UISprite sprite;

    public static GameServicesHomeButton Instance {
        get { return instance; }
    }

    // Use this for initialization
    void Awake ()
    {
        // A duplicate removes only its own component; its GameObject stays.
        if (instance != null && instance != this) {
            Destroy(this);
            return;
        }
        instance = this;
    }
	
    void OnEnable ()
    {
        check ();
    }
	
    public void check ()
    {
        if (PluginScript.Instance.isSignedIn ()) {
            enable ();
        } else {
            disable ();
        }
    }

    public void enable ()
    {
        sprite.spriteName="gpgs_on";
    }

    public void disable ()
    {
        sprite.spriteName="gpgs_off";
    }
}
