/*
 * Uploads a saved screenshot with a message to the user's photos. Both publish_actions and
 * user_photos are needed; if either is missing, the first attempt asks for both together, and a
 * later attempt still lacking them fails with NoPermission. The image is read from the persistent
 * data path under the name FacebookPlugin recorded and sent as multipart form data.
 */
using System.IO;
using Facebook.Unity;
using UnityEngine;

public class SendScreenShot : FacebookAction {

    private SendScreenShotSuccess _success;
    string _message;
    string _name;

    public SendScreenShot(string message, string name, SendScreenShotSuccess success = null, ErrorCallack fail = null) {
        _message = message;
        _name = name;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        var permission = Permission.containsPermission(enumPermission.publish_actions) && Permission.containsPermission(enumPermission.user_photos);

        if (permission) {
            string filename = Application.persistentDataPath + "/" + _name;
            // The whole file is read at once; if nothing exists under that name, File.ReadAllBytes
            // throws before any request is made, and fail is not called.
            byte[] dataToUpload = File.ReadAllBytes(filename);

            WWWForm form = new WWWForm();
            // The full path is also used as the upload's file name.
            form.AddBinaryData("image", dataToUpload, filename);
            form.AddField("message", _message);

            FB.API("me/photos", HttpMethod.POST, Callback, form);

        }
        else if (askedPermission) {
            if (fail != null) {
                fail(FacebookError.NoPermission.ToString());
            }

        }
        else {
            askedPermission = true;
            Permission p = new Permission();
            p.askPermissions(new enumPermission[] { enumPermission.publish_actions, enumPermission.user_photos }, this);
        }
    }

    protected void Callback(IGraphResult result) {

        if (result.Error != null) {
            if (fail != null) {
                fail(result.Error);
            }
        }
        else {
            if (_success != null) {
                _success(result.RawResult);
            }
        }
    }


    public delegate void SendScreenShotSuccess(string response);
}
