/*
 * Logs the user in with read permissions, then loads which permissions were actually granted. Only
 * after a successful login is me/permissions requested and stored in Permission, so later actions
 * see the granted set before success runs. Success receives the permissions response, not the
 * login result.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

public class Login : FacebookAction {

    private LoginSuccess _success;

    public Login(LoginSuccess success = null, ErrorCallack fail = null) {
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        List<string> permissions = new List<string>();
        // Only these three are requested at login; likes, location, publish and photo permissions
        // are asked for later by the actions that need them.
        permissions.Add(enumPermission.public_profile.ToString());
        permissions.Add(enumPermission.email.ToString());
        permissions.Add(enumPermission.user_friends.ToString());

        FB.LogInWithReadPermissions(permissions, LoginCallBack);
    }


    protected void LoginCallBack(ILoginResult result) {

        if (result.Error != null) {
            if (fail != null) {
                fail(result.Error);
            }

        }
        else if (!FB.IsLoggedIn) {
            if (fail != null) {
                fail(FacebookError.Cancelled.ToString());
            }

        }
        else {
            FB.API("me/permissions", HttpMethod.GET, Callback);
        }
    }

    protected void Callback(IGraphResult result) {
        if (result.Error != null) {
            Debug.LogError("Get permissions Error : " + result.Error);
            if (fail != null) {
                fail(result.Error);
            }

        }
        else {
            // Replaced whole so that permissions revoked since the last login do not linger.
            Permission.readPermissions(result.RawResult.ToString());
            foreach (enumPermission permission in Permission.permissions) {
                Debug.Log("Permission : " + permission);
            }

            if (_success != null) {
                _success(result.RawResult);
            }

        }
    }

    public delegate void LoginSuccess(string reponse);

}
