/*
 * Picks out the ask-for requests from the current user's app requests. Callback keeps only entries
 * whose data splits on ':' into at least two parts with "ask" first. For each such entry it
 * returns the request id, object id, sender id and sender name as parallel arrays.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;
using SimpleJSON;
using UnityEngine;

public class GetAskGifts: FacebookAction
{
	public delegate void GetAskGiftsSuccess(string[] ids, string[] objectID, string[] fromId, string[] fromName);
	
	private GetAskGiftsSuccess _success;
	
	public GetAskGifts (GetAskGiftsSuccess success = null, ErrorCallack fail = null)
	{
		_success = success;
		this.fail = fail;
	}

	override public void Execute ()
    {
		FB.API(
			query: "me/apprequests",
			method: HttpMethod.GET,
			callback: (IGraphResult result) => {
				Callback(result);
			}
		);
	}

	protected void Callback(IGraphResult result) {
        if (string.IsNullOrEmpty(result.Error))
        {
            // Without a success delegate, the response is never parsed.
            if (_success != null)
            {
				JSONNode node = JSON.Parse(result.RawResult);
				JSONNode requests = node["data"];
				
				List<string> ids = new List<string>();
				List<string> objectID = new List<string>();
				List<string> fromIds = new List<string>();
				List<string> fromNames = new List<string>();
				
				for(int i = 0; i != requests.Count ; i++)
				{  	
					string data = (string)requests[i]["data"];
					// A null data field becomes an empty string, which gives one part and so no
					// match. For "ask:123" the parts are "ask" and "123", and "123" is kept as the
					// object id.
					string[] seperator = (data ?? string.Empty).Split(":".ToCharArray());
					if (seperator.Length > 1 && seperator[0].Equals("ask"))
					{
						ids.Add((string)requests[i]["id"]);
						objectID.Add(seperator[1]);
						fromIds.Add((string)requests[i]["from"]["id"]);
						fromNames.Add((string)requests[i]["from"]["name"]);	
					}
				}
				_success(ids.ToArray(), objectID.ToArray(), fromIds.ToArray(), fromNames.ToArray());
            }
        } else {
			// The error is written to the Unity log and also passed to fail.
			Debug.Log(result.Error.ToString());
			if (fail != null) fail(result.Error);
		}
	}
}
