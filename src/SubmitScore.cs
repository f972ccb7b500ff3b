/*
 * Posts the player's score to /me/scores once publish_actions is granted. It asks for the
 * permission only on the first attempt and fails with NoPermission after that. The score is sent
 * as a form field in decimal text.
 */
using System.Collections.Generic;
using Facebook.Unity;

public class SubmitScore : FacebookAction {

    private SubmitScoreSuccess _success;
    private int _score;

    public SubmitScore(int score, SubmitScoreSuccess success = null, ErrorCallack fail = null) {
        _score = score;
        _success = success;
        this.fail = fail;

    }

    public override void Execute() {
        var permission = Permission.containsPermission(enumPermission.publish_actions);

        if (permission) {
            // For example, a score of 1500 becomes the field score=1500, and a negative score is
            // sent with its minus sign.
            Dictionary<string, string> data = new Dictionary<string, string> { { "score", _score.ToString() } };
            FB.API("/me/scores", HttpMethod.POST, Callback, data);
        }
        else if (askedPermission) {
            if (fail != null) {
                fail(FacebookError.NoPermission.ToString());
            }

        }
        else {
            askedPermission = true;
            Permission p = new Permission();
            p.askPermission(enumPermission.publish_actions, this);
        }

    }

    protected void Callback(IGraphResult result) {
        if (result.Error != null) {
            if (fail != null) {
                fail(result.Error);
            }

        }
        else {
            if (_success != null) {
                _success(result.RawResult);
            }

        }

    }
    public delegate void SubmitScoreSuccess(string response);

}
