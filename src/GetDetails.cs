/*
 * Reads the current user's profile from "/me" and passes ten fields to the success delegate,
 * including the nested hometown and location ids and names. Both delegates are required
 * constructor arguments here, but either may still be null.
 */
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;

public class GetDetails : FacebookAction
{
	public delegate void GetDetailsSuccess(string id, string name, string link, string hometownId, string hometownName, string locationId, string locationName, string gender, string timezone, string username);
	
	private GetDetailsSuccess _success;
	
	public GetDetails(GetDetailsSuccess success, ErrorCallack fail)
	{
		_success = success;
		this.fail = fail;
	}
	
	override public void Execute ()
    {
        FB.API(
			query: "/me",
			method: HttpMethod.GET,
			callback: (IGraphResult result) => {
				Callback(result);
			}
		);
	}
	
	protected void Callback(IGraphResult result) {
        if (result.Error != null)
        {
			if (fail != null) fail(result.Error);
		} else {
			JSONNode node = JSON.Parse(result.RawResult);
			// Each value is cast from the parsed node in the delegate's parameter order, from id
			// first to username last.
			if (_success != null) _success((string)node["id"], (string)node["name"], (string)node["link"], (string)node["hometown"]["id"], (string)node["hometown"]["name"], (string)node["location"]["id"], (string)node["location"]["name"], (string)node["gender"], (string)node["timezone"], (string)node["username"]);
			}
		}
}
