/*
 * Asks the Facebook SDK for the app link data. It passes the raw result or the error to the
 * optional delegates.
 */
using Facebook.Unity;
using Facebook.MiniJSON;

public class GetDeepLink : FacebookAction
{
	public delegate void GetDeepLinkSuccess(string reponse);
	
	private GetDeepLinkSuccess _success;
	
	public GetDeepLink (GetDeepLinkSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
	}

	override public void Execute ()
    {
		FB.GetAppLink(Callback);
	}
	
	protected void Callback(IAppLinkResult result) {
		if(result.Error != null){
			if (fail != null) fail(result.Error);
		} else {
			if (_success != null) _success(result.RawResult);
		}
	}
}
