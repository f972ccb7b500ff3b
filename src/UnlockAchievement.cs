/*
 * Marks an achievement as earned by POSTing its URL as the achievement field to /me/achievements.
 * The raw response text or the error is passed back to the caller's callbacks.
 */
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

public class UnlockAchievement : FacebookAction {
    private UnlockAchievementSuccess _success;
    private string _url;

    public UnlockAchievement(string url, UnlockAchievementSuccess success = null, ErrorCallack fail = null) {
        _url = url;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {

        // An empty URL ends Execute with neither callback run, so a caller waiting on a result
        // gets nothing.
        if (string.IsNullOrEmpty(_url))
            return;

        Dictionary<string, string> achievement = new Dictionary<string, string> { { "achievement", _url } };


        FB.API("/me/achievements", HttpMethod.POST, Callback, achievement);

    }

    protected void Callback(IGraphResult result) {

        if (result.Error != null) {
            if (fail != null) {
                fail(result.Error);
            }
        }

        else if (_success != null) {
            _success(result.RawResult);
        }

    }
    public delegate void UnlockAchievementSuccess(string response);

}
