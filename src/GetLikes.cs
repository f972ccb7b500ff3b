/*
 * Reads the pages the user has liked through me?fields=likes, guarded by user_likes with the same
 * ask-once flow as the other permission-gated actions. Each like becomes one index across four
 * parallel arrays.
 */
using Facebook.Unity;
using SimpleJSON;

public class GetLikes : FacebookAction {

    private GetLikesSuccess _success;

    public GetLikes(GetLikesSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        var permission = Permission.containsPermission(enumPermission.user_likes);

        if (permission) {
            FB.API("me?fields=likes", HttpMethod.GET, Callback);
        }
        else if (askedPermission) {
            if (fail != null) {
                fail(FacebookError.NoPermission.ToString());
            }

        }
        else {
            askedPermission = true;
            Permission p = new Permission();
            p.askPermission(enumPermission.user_likes, this);
        }

    }

    protected void Callback(IGraphResult result) {
        if (result.Error != null) {
            if (fail != null) {
                fail(result.Error);
            }
        }
        else {
            var request = JSON.Parse(result.RawResult);

            // The likes come under "likes" in the answer to me?fields=likes.
            string[] categories = new string[request["likes"]["data"].Count];
            string[] names = new string[request["likes"]["data"].Count];
            string[] createdTimes = new string[request["likes"]["data"].Count];
            string[] ids = new string[request["likes"]["data"].Count];

            // Every field is looked up again from the root on each pass; the arrays are handed to
            // success as ids, names, categories, createdTimes, matching the delegate's order
            // rather than the order they were declared.
            for (int i = 0; i < request["likes"]["data"].Count; i++) {
                categories[i] = request["likes"]["data"][i]["category"];
                names[i] = request["likes"]["data"][i]["name"];
                createdTimes[i] = request["likes"]["data"][i]["created_time"];
                ids[i] = request["likes"]["data"][i]["id"];
            }

            if (_success != null) {
                _success(ids, names, categories, createdTimes);
            }

        }

    }

    public delegate void GetLikesSuccess(string[] ids, string[] names, string[] categories, string[] createdTimes);

}
