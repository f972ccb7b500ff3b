/*
 * Fetches the current user's friends from the Graph API as parallel id and name arrays. It first
 * checks the user_friends permission. The first call without it asks for the permission through
 * Permission. Later calls that still lack it fail with NoPermission.
 */
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;

public class GetFriends : FacebookAction
{	
	public delegate void GetFriendsSuccess(string[] ids, string[] names);
	
	private GetFriendsSuccess _success;
	
	public GetFriends (GetFriendsSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
	}
	
	override public void Execute ()
    {	
		bool hasPermissions = Permission.containsPermission(enumPermission.user_friends);			
		if (hasPermissions)
        {
            FB.API(
                query: "/me/friends",
                method: HttpMethod.GET,
                callback: (IGraphResult result) => {
                    Callback(result);
                }
            );
		} else
        {
			if (askedPermission)
			{
				if (fail != null) fail(FacebookError.NoPermission.ToString());
			} else {
				askedPermission = true;
				Permission p = new Permission();
				p.askPermission(enumPermission.user_friends, this);
			}
		}
	}
	
	protected void Callback(IGraphResult result) {
		if(result.Error != null){
			if (fail != null)
				fail(result.Error);
		} else {
			// Entry i of "data" fills slot i of both arrays.
			JSONNode node = JSON.Parse(result.RawResult.ToString());
			string[] nameTab = new string[node["data"].Count];
			string[] IdTab = new string[node["data"].Count];
			
			for (int i = 0; i < node["data"].Count ; i++)
			{
				nameTab [i] = (string)node ["data"] [i] ["name"];
				IdTab [i] = (string)node ["data"] [i] ["id"];
			}
			
			// The delegate receives the ids first and the names second, the reverse of the order
			// in which the arrays are declared.
			if (_success != null) _success(IdTab, nameTab);
		}
	}
}
