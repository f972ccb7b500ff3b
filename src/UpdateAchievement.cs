/*
 * Writes one property on a Graph object by POSTing a single name-value pair to the object's ID
 * used as the path: id "123", name "title" and value "x" post title=x to 123. The plugin drops
 * empty IDs before this class is built, and the raw response or error is passed back.
 */
using System.Collections.Generic;
using Facebook.Unity;

public class UpdateAchievement : FacebookAction {
    private UpdateAchievementSuccess _success;
    private string _id;
    private string _name;
    private string _value;

    public UpdateAchievement(string id, string name, string value, UpdateAchievementSuccess success = null, ErrorCallack fail = null) {
        _id = id;
        _name = name;
        _value = value;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {

        // Only one field can be set per request; updating several fields takes several actions.
        Dictionary<string, string> achievement = new Dictionary<string, string> { { _name, _value } };

        FB.API(_id, HttpMethod.POST, Callback, achievement);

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
    public delegate void UpdateAchievementSuccess(string response);

}
