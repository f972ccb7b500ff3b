/*
 * Sends a Facebook game request to a set list of recipients and passes the SDK's answer to one of
 * two optional delegates. Both public constructors chain to the private one, so the title, message
 * and callbacks are set the same way and only the recipients differ. Execute starts the request,
 * and Callback reports either the error string or the raw result.
 */
using System;
using Facebook.Unity;
using Facebook.MiniJSON;

public class AppRequest : FacebookAction
{
	public delegate void AppRequestSuccess(string reponse);
	
	private string _title;
	private string _message;
	private string[] _idReceivers;
	
	private AppRequestSuccess _success;
	
	private AppRequest (string title, string message, AppRequestSuccess success = null, ErrorCallack fail = null)
	{
		_title = title;
		_message = message;
		_success = success;
		this.fail = fail;
	}
	
	public AppRequest (string title, string message, string idReceivers, AppRequestSuccess success = null, ErrorCallack fail = null) : this(title, message, success, fail)
	{
		// A comma-separated string such as "12,34" becomes {"12", "34"}. Spaces around ids are
		// kept, and a null string throws here.
		_idReceivers = idReceivers.Split(',');
	}
	
	public AppRequest (string title, string message, string[] idReceivers, AppRequestSuccess success = null, ErrorCallack fail = null) : this(title, message, success, fail)
	{
		_idReceivers = idReceivers;
	}

	override public void Execute ()
    {
        FB.AppRequest(
            message: _message,
            to: _idReceivers,
            filters: null,
            excludeIds: null,
            maxRecipients: null,
            data: string.Empty,
            title: _title,
            callback: Callback
        );
	}
	
	protected void Callback(IAppRequestResult result) {
		if(result.Error != null){
			if (fail != null) fail(result.Error);
		} else {
			if (_success != null) _success(result.RawResult);
		}
	}
}
