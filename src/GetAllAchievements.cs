/*
 * Reads the app's achievements from the Graph API and splits each entry into parallel string
 * arrays for the success delegate. Callback parses the raw JSON with SimpleJSON and sizes all
 * eight arrays from the count of "data". Slot i of every array therefore describes the same
 * achievement. A non-null error goes to fail instead, and nothing is parsed.
 */
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;

public class GetAllAchievements : FacebookAction
{
	public delegate void GetAllAchievementsSuccess(string[] urls, string[] types, string[] titles, string[] images, string[] description, string[]updated, string[] points, string[] ids);
	
	private GetAllAchievementsSuccess _success;
	
	public GetAllAchievements(GetAllAchievementsSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
	}
	
	override public void Execute ()
    {
        FB.API(
            query: "/" + FB.AppId + "/achievements",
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
			// If "data" has no entries, every array is empty and the success delegate still runs
			// with eight empty arrays.
			string[] tabID = new string[node["data"].Count];
			
			string[] tabUrl = new string[node["data"].Count];
			string[] tabType = new string[node["data"].Count];
			string[] tabTitle = new string[node["data"].Count];
			string[] tabImage = new string[node["data"].Count];
			string[] tabDescription = new string[node["data"].Count];
			string[] tabUpdate = new string[node["data"].Count];
			string[] tabPoint = new string[node["data"].Count];
			
			
			for (int i = 0; i < node["data"].Count ; i++)
			{
				tabUrl[i] = (string)node["data"][i]["url"];
				tabType[i] = (string)node["data"][i]["type"];
				tabTitle[i] = (string)node["data"][i]["title"];
				// Only the url of the first element of "image" is kept.
				tabImage[i] = (string)node["data"][i]["image"][0]["url"];
				tabDescription[i] = (string)node["data"][i]["description"];
				tabUpdate[i] = (string)node["data"][i]["updated_time"];
				tabPoint[i] = (string)node["data"][i]["data"]["points"];
				tabID[i] = (string)node["data"][i]["id"];
			}
			
			// The ids array is passed last, which matches the position of the ids parameter in the
			// delegate.
			if (_success != null) _success(tabUrl, tabType, tabTitle, tabImage, tabDescription, tabUpdate, tabPoint, tabID);
		}
	}
}
