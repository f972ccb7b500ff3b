/*
 * Opens the SDK's app request dialog with only a message and a title set and no recipients, data
 * or filters, then passes the raw result text to success or the error to fail. No permission is
 * checked first.
 */
using Facebook.Unity;

public class InviteFriends : FacebookAction {
    private InviteFriendsSuccess _success;
    private string _title;
    private string _message;

    public InviteFriends(string title, string message, InviteFriendsSuccess success, ErrorCallack fail) {
        _title = title;
        _message = message;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {

        // Arguments follow FB.AppRequest's order: message first, the unused options as null, then
        // title and callback.
        FB.AppRequest(_message, null, null, null, null, null, _title, Callback);

    }

    protected void Callback(IAppRequestResult result) {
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
    public delegate void InviteFriendsSuccess(string response);

}
