/*
 * Deletes the Graph API node whose id is used as the whole query path. It reports the raw result
 * or the error string to the optional delegates.
 */
using Facebook.Unity;
using Facebook.MiniJSON;

public class DeleteRequest : FacebookAction
{
	public delegate void DeleteRequestSuccess(string r);
	
	private DeleteRequestSuccess _success;
	private string _id;
	
	public DeleteRequest (string id, DeleteRequestSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
		_id = id;
	}

	override public void Execute ()
    {
        // The query is the id alone, without the "me/" prefix that DeleteObject adds.
        FB.API(
            query: _id,
            method: HttpMethod.DELETE,
            callback: Callback
        );
	}
	
	protected void Callback(IGraphResult result) {
        if (string.IsNullOrEmpty(result.Error)) {
            if (_success != null) _success(result.RawResult);
        } else {
			if (fail != null) fail(result.Error);
		}
	}
}
