/*
 * Lists friends who can be invited by reading /me/invitable_friends, but only while user_friends
 * is held. Without it, the first Execute sets askedPermission and hands itself to a new Permission
 * request; a later Execute still lacking it fails with NoPermission instead of asking again.
 * Results are parallel arrays of IDs and names.
 */
using Facebook.Unity;
using SimpleJSON;

public class GetInvitableFriends : FacebookAction {

    private GetInvitableFriendsSuccess _success;

    public GetInvitableFriends(GetInvitableFriendsSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        var permission = Permission.containsPermission(enumPermission.user_friends);

        if (permission) {
            FB.API("/me/invitable_friends", HttpMethod.GET, Callback);
        }
        else if (askedPermission) {
            if (fail != null) {
                fail(FacebookError.NoPermission.ToString());
            }

        }
        else {
            askedPermission = true;
            Permission p = new Permission();
            p.askPermission(enumPermission.user_friends, this);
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
            var data = request["data"];

            // Both arrays take the length of data, so an empty list gives two empty arrays and
            // success still runs; parsing happens even when no success callback is set.
            string[] names = new string[data.Count];
            string[] ids = new string[data.Count];

            for (int i = 0; i < data.Count; i++) {
                names[i] = data[i]["name"];
                ids[i] = data[i]["id"];
            }
            if (_success != null) {
                _success(ids, names);
            }
        }
    }

    public delegate void GetInvitableFriendsSuccess(string[] ids, string[] names);

}
