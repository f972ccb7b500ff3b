/*
 * Returns the location listed on the user's profile, as its ID and name, from me?fields=location
 * once user_location is granted, using the same single permission prompt as the other gated
 * actions.
 */
using Facebook.Unity;
using SimpleJSON;

public class GetLocation : FacebookAction {

    private GetLocationSuccess _success;

    public GetLocation(GetLocationSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        var permission = Permission.containsPermission(enumPermission.user_location);

        if (permission) {
            FB.API("me?fields=location", HttpMethod.GET, Callback);
        }
        else if (askedPermission) {
            if (fail != null) {
                fail(FacebookError.NoPermission.ToString());
            }

        }
        else {
            askedPermission = true;
            Permission p = new Permission();
            p.askPermission(enumPermission.user_location, this);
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

            // The SimpleJSON nodes convert to strings when passed to the delegate; note that
            // success takes id first and name second.
            var name = request["location"]["name"];
            var id = request["location"]["id"];

            if (_success != null) {
                _success(id, name);
            }

        }

    }

    public delegate void GetLocationSuccess(string id, string name);

}
