/*
 * Fetches the player's app requests from me/apprequests and keeps only gifts, recognised by a data
 * field of the form "send:<objectID>" as written by SendGift. Matches come back as four parallel
 * arrays, so index i of each describes the same request. Errors are logged and passed to fail.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

public class GetGifts : FacebookAction {

    private GetGiftsSuccess _success;

    public GetGifts(GetGiftsSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        FB.API("me/apprequests", HttpMethod.GET, Callback);
    }

    protected void Callback(IGraphResult result) {

        // An empty error string counts as success here, while most other actions treat any
        // non-null error as failure.
        if (string.IsNullOrEmpty(result.Error)) {
            // With no success callback the response is never parsed.
            if (_success != null) {
                var request = JSON.Parse(result.RawResult);
                var data = request["data"];

                List<string> ids = new List<string>();
                List<string> objectId = new List<string>();
                List<string> fromId = new List<string>();
                List<string> fromName = new List<string>();

                for (int i = 0; i < data.Count; i++) {

                    string raw = data[i]["data"];
                    // Splitting on ':' turns "send:42" into ["send", "42"]; a missing field
                    // becomes an empty string whose single empty part never equals "send", so that
                    // entry is skipped.
                    string[] infos = (raw ?? string.Empty).Split(":".ToCharArray());


                    if (infos[0].Equals("send")) {
                        ids.Add(data[i]["id"]);
                        objectId.Add(infos[1]);

                        fromId.Add(data[i]["from"]["id"]);
                        fromName.Add(data[i]["from"]["name"]);

                    }
                }

                _success(ids.ToArray(), objectId.ToArray(), fromId.ToArray(), fromName.ToArray());

            }
        }
        else {
            Debug.Log(result.Error.ToString());
            if (fail != null) {
                fail(result.Error);
            }
        }

    }

    public delegate void GetGiftsSuccess(string[] ids, string[] objectID, string[] fromId, string[] fromName);

}
