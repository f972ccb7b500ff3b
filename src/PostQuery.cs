/*
 * POSTs the given dictionary as form fields to a caller-supplied Graph path and returns the raw
 * response text. No permission is checked first, so the caller must hold whatever the path needs.
 */
using System.Collections.Generic;
using Facebook.Unity;

public class PostQuery : FacebookAction {
    private PostQuerySuccess _success;
    Dictionary<string, string> _data;
    private string _query;

    public PostQuery(string query, Dictionary<string, string> data, PostQuerySuccess success = null, ErrorCallack fail = null) {
        _query = query;
        _data = data;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        FB.API(_query, HttpMethod.POST, Callback, _data);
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

    public delegate void PostQuerySuccess(string reponse);

}
