/*
 * Deletes a Graph API node at the path "me/" plus the given id. It passes the raw result or the
 * error string to the optional delegates.
 */
using Facebook.Unity;
using Facebook.MiniJSON;

public class DeleteObject : FacebookAction
{
	public delegate void DeleteObjectSuccess(string response);
	
	private DeleteObjectSuccess _success;
	private string _objectID;
	
	public DeleteObject (string objectID, DeleteObjectSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
		_objectID = objectID;
	}

	override public void Execute ()
    {
        FB.API(
            query: "me/" + _objectID,
            method: HttpMethod.DELETE,
            callback: Callback
        );
	}
	
	protected void Callback(IGraphResult result) {
        // Both a null and an empty error string count as success here.
        if (string.IsNullOrEmpty(result.Error)) {
            if (_success != null) _success(result.RawResult);
        } else {
			if (fail != null) fail(result.Error);
		}
	}
}
