/*
 * Reads the scores of the app's players from the Graph API once the user_friends permission is
 * held. Without the permission, the first Execute hands this action to Permission.askPermission.
 * Any later Execute that still lacks the permission reports NoPermission through fail. On success,
 * Callback turns each entry into a user id, a user name and an integer score.
 */
using System;
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;

public class GetAllAppScore : FacebookAction
{	
	public delegate void GetAllAppScoreSuccess(string[] ids, string[] names, int[] scores);
	
	private GetAllAppScoreSuccess _success;
	
	public GetAllAppScore(GetAllAppScoreSuccess success = null, ErrorCallack fail = null)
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
                query: "/" + FB.AppId + "/scores",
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
				// The flag is set before asking. If the permission is still missing on a later
				// Execute, the call fails instead of asking again.
				askedPermission = true;
				Permission p = new Permission();
				p.askPermission(enumPermission.user_friends, this);
			}
		}
	}
	
	protected void Callback(IGraphResult result) {
		if(result.Error != null){
			if (fail != null) fail(result.Error);
		} else {
			JSONNode node = JSON.Parse(result.RawResult);
			string[] idTab = new string[node["data"].Count];
			string[] nameTab = new string[node["data"].Count];
			int[] scoreTab = new int[node["data"].Count];
			
			for (int i = 0; i < node["data"].Count ; i++)
			{
				idTab[i] = (string)node["data"][i]["user"]["id"];
				nameTab[i] = (string)node["data"][i]["user"]["name"];
				// A missing or empty score becomes 0. Any other text goes to Int32.Parse, so "42"
				// gives 42 and non-numeric text throws.
				if (String.IsNullOrEmpty((string)node["data"][i]["score"]))
				{
					scoreTab[i] = 0;
				}
				else
				{
					scoreTab[i] = Int32.Parse((string)node["data"][i]["score"]);
				}
			}
			
			if (_success != null) _success(idTab, nameTab, scoreTab);
		}
	}
}
