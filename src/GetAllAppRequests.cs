/*
 * Fetches the current user's pending app requests from the Graph API and returns them as five
 * parallel string arrays. Callback parses the raw JSON and sizes each array from the count of
 * "data", so position i in every array describes the same request. A non-null error goes only to
 * fail.
 */
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;

public class GetAllAppRequests : FacebookAction
{
    public delegate void GetAllAppRequestsSuccess(string[] ids, string[] fromIds, string[] fromNames, string[] datas, string[] messages);

	private GetAllAppRequestsSuccess _success;
	
	public GetAllAppRequests (GetAllAppRequestsSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
	}

	override public void Execute ()
    {
        FB.API(
            query: "/me/apprequests",
            method: HttpMethod.GET,
            callback: (IGraphResult result) => {
                Callback(result);
            }
        );
	}
	
	protected void Callback(IGraphResult result) {
		if(result.Error != null){
			if (fail != null) fail(result.Error);
		} else {
			JSONNode node = JSON.Parse(result.RawResult);
			string[] idTab = new string[node["data"].Count];
			string[] fromIdTab = new string[node["data"].Count];
			string[] fromNameTab = new string[node["data"].Count];
			string[] dataTab = new string[node["data"].Count];
			string[] messageTab = new string[node["data"].Count];
			
			for (int i = 0; i < node["data"].Count ; i++)
			{
				idTab[i] = (string)node["data"][i]["id"];
				// The sender's id and name come from the nested "from" object of each request.
				fromIdTab[i] = (string)node["data"][i]["from"]["id"];
				fromNameTab[i] = (string)node["data"][i]["from"]["name"];
				// The data payload is returned unparsed. For example, a request sent by AskGift
				// carries "ask:" plus its object id here.
				dataTab[i] = (string)node["data"][i]["data"];
				messageTab[i] = (string)node["data"][i]["message"];			
			}
			if (_success != null) _success(idTab, fromIdTab, fromNameTab, dataTab, messageTab);
			}
	}
}
