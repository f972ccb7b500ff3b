/*
 * Lists the entries under me/objects/<type>, so a type of "gift" reads me/objects/gift. Results
 * come back as parallel arrays of IDs, types and titles. As in GetGifts, an empty error string
 * counts as success, and parsing is skipped when no success callback is given.
 */
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

public class GetObjects : FacebookAction {

    private GetObjectsSuccess _success;
    /// <summary>
    /// Appended to the path as is, so it should be a bare type name with no slashes or query text.
    /// </summary>
    private string _type;

    public GetObjects(string type, GetObjectsSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
        _type = type;
    }

    public override void Execute() {
        FB.API("me/objects/" + _type, HttpMethod.GET, Callback);
    }

    protected void Callback(IGraphResult result) {
        if (string.IsNullOrEmpty(result.Error)) {
            if (_success != null) {
                Debug.Log(result.RawResult);
                var request = JSON.Parse(result.RawResult);
                var data = request["data"];

                string[] ids = new string[data.Count];
                string[] types = new string[data.Count];
                string[] titles = new string[data.Count];

                for (int i = 0; i < data.Count; i++) {
                    ids[i] = data[i]["id"];

                    types[i] = data[i]["type"];
                    titles[i] = data[i]["title"];

                }

                _success(ids, types, titles);

            }
        }
        else {
            if (fail != null) {
                fail(result.Error);
            }
        }

    }

    public delegate void GetObjectsSuccess(string[] ids, string[] types, string[] titles);

}
