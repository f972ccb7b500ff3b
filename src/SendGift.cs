/*
 * Sends an object to friends through the app request dialog, marked as a SEND action on that
 * object. The request data is "send:" followed by the object ID, such as "send:abc" for object
 * "abc", which is the marker GetGifts looks for when reading requests back.
 */
using Facebook.Unity;
using UnityEngine;

public class SendGift : FacebookAction {
    private SendGiftSuccess _success;
    string _message;
    string _title;
    string _objectID;

    public SendGift(string title, string message, string objectId, SendGiftSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
        _message = message;
        _objectID = objectId;
        _title = title;
    }

    public override void Execute() {

        // The dialog allows up to 100 recipients.
        FB.AppRequest(_message, OGActionType.SEND, _objectID, null, null, 100, "send:" + _objectID, _title, Callback);

    }

    protected void Callback(IAppRequestResult result) {
        if (result.Error != null) {

            Debug.Log(result.Error);
            if (fail != null) fail(result.Error);

        }
        else {
            Debug.Log(result.RawResult);
            if (_success != null) _success(result.RawResult);

        }

    }

    public delegate void SendGiftSuccess(string response);

}
