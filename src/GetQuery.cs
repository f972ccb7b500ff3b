/*
 * Sends a caller-supplied Graph path as a GET and hands the raw JSON text to success, leaving all
 * parsing to the caller; any non-null error goes to fail.
 */
using Facebook.Unity;

public class GetQuery : FacebookAction {
    private GetQuerySuccess _success;
    private string _query;

    public GetQuery(string query, GetQuerySuccess success = null, ErrorCallack fail = null) {
        _query = query;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        FB.API(_query, HttpMethod.GET, Callback);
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

    public delegate void GetQuerySuccess(string reponse);

}
