/*
 * Sends an ask-for request for one object to up to 100 recipients through the Facebook SDK. It
 * hands the SDK's error or raw result to the optional delegates.
 */
using Facebook.Unity;
using Facebook.MiniJSON;

public class AskGift : FacebookAction
{
	public delegate void AskGiftSuccess(string response);
	
	private AskGiftSuccess _success;
	private string _message;
	private string _title;
	private string _objectID;
	
	public AskGift (string title, string message, string objectId, AskGiftSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
		_message = message;
		_objectID = objectId;
		_title = title;
	}

	override public void Execute ()
    {
        // The data payload is "ask:" followed by the object id. GetAskGifts splits this on ':' to
        // find these requests again.
        FB.AppRequest(
            message: _message,
            actionType: OGActionType.ASKFOR,
            objectId: _objectID,
            filters: null,
            excludeIds: null,
            maxRecipients: 100,
            data: "ask:" + _objectID,
            title: _title,
            callback: Callback
        );
	}
	
	protected void Callback(IAppRequestResult result) {
        if (result.Error != null) {
			if (fail != null) fail(result.Error);
		} else {
			if (_success != null) _success(result.RawResult);
		}
	}
}
