/*
 * Keeps one instance, where a duplicate destroys itself and its GameObject, and drives the
 * connexion, achievements and leaderboard buttons together. Each enable logs the sign-in state and
 * refreshes all three.
 */
using UnityEngine;

public class GameServicesManager : MonoBehaviour
{
    private static GameServicesManager instance;

    public ServicesButton connexion;
    public ServicesButton achievements;
    public ServicesButton leaderboard;

    public static GameServicesManager Instance {
        get { return instance; }
    }

    void Awake ()
    {
        if (instance != null && instance != this) {
            Destroy(this);
            Destroy(this.gameObject);
            return;
        }
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }
	
    void OnEnable ()
    {
        Debug.Log ("Sign In : " + PluginScript.Instance.isSignedIn ());
        check ();
    }
	
    /// <summary>
    /// check lets each button read the sign-in state itself, while enable and disable force one
    /// state on all three, as ServicesButton does with disable after a logout.
    /// </summary>
    public void check ()
    {
        connexion.check ();
        achievements.check ();
        leaderboard.check ();
    }

    public void enable ()
    {
        connexion.enable ();
        achievements.enable ();
        leaderboard.enable ();
    }

    public void disable ()
    {
        connexion.disable ();
        achievements.disable ();
        leaderboard.disable ();
    }

}
