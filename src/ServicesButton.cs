/*
 * One of the game-services buttons, its role chosen by type. Clicking Connexion logs in or out,
 * and a logout also dims all three buttons through GameServicesManager; Achievements and
 * Leaderboards open their screens only while signed in. Each action is tracked by name. check,
 * enable and disable restyle the button: the Connexion label switches between the res_connect and
 * res_disconnect texts, the other two between white and grey, and None is left unchanged.
 */
using UnityEngine;

public class ServicesButton : MonoBehaviour
{

    public enum enumButtonType {
        None,
        Connexion,
        Achievements,
        Leaderboards
    }
    /// <summary>
    /// Grey level for dimmed buttons; enable restores full white.
    /// </summary>
    private static float const_color = 0.5f;

    public enumButtonType type;
    public UISprite background;
    public UILabel label;
	
    void OnClick ()
    {
        switch (type) {
        case enumButtonType.Connexion:
            if (PluginScript.Instance.isSignedIn ()) {
                PluginScript.Instance.GPGSLogout ();
                GameServicesManager.Instance.disable ();
                PluginScript.Instance.track ("GPGS/Logout");
            } else {
                // The buttons are not restyled here, unlike in the logout branch.
                PluginScript.Instance.GPGSLogin ();
                PluginScript.Instance.track ("GPGS/Login");
            }
            break;
        case enumButtonType.Achievements:
            if (PluginScript.Instance.isSignedIn ()) {
                PluginScript.Instance.showAchievements ();
                PluginScript.Instance.track ("GPGS/Achievements");
            }
            break;
        case enumButtonType.Leaderboards:
            if (PluginScript.Instance.isSignedIn ()) {
                PluginScript.Instance.showLeaderboards ();
                PluginScript.Instance.track ("GPGS/Leaderboards");
            }
            break;
        }
    }
	
    public void check ()
    {
        if (PluginScript.Instance.isSignedIn ()) {
            enable ();
        } else {
            disable ();
        }
    }
	
    public void disable ()
    {
        switch (type) {
        case enumButtonType.Connexion:
            label.text = TextManager.GetText ("res_connect");
            break;
        case enumButtonType.Achievements:
            background.color = new Color (const_color, const_color, const_color);
            break;
        case enumButtonType.Leaderboards:
            background.color = new Color (const_color, const_color, const_color);
            break;
        }
    }

    public void enable ()
    {
        switch (type) {
        case enumButtonType.Connexion:
            label.text = TextManager.GetText ("res_disconnect");
            break;
        case enumButtonType.Achievements:
            background.color = new Color (1.0f, 1.0f, 1.0f);
            break;
        case enumButtonType.Leaderboards:
            background.color = new Color (1.0f, 1.0f, 1.0f);
            break;
        }
    }
}
