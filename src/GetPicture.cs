/*
 * Delivers a user's profile picture as both a URL and a Texture2D in two network steps. Execute
 * first checks a static cache keyed by user ID and, on a hit, calls success at once with no
 * request. Otherwise a Graph call returns the picture URL as JSON, and a coroutine started on the
 * plugin singleton downloads the image, caches it and calls success. A failure at either step
 * calls fail with the user ID rather than an error text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

public class GetPicture : FacebookAction {
    private string _ID;
    private string _url;
    private GetPictureSuccess _success;

    [Serializable]
    public class Pict {
        public string url;
        public Texture2D texture;

        public Pict(string _url, Texture2D _texture) {
            url = _url;
            texture = _texture;
        }
    }

    /// <summary>
    /// Shared by every GetPicture for the whole run; entries are added only after a successful
    /// download, so a failed picture is fetched again on the next request.
    /// </summary>
    public static Dictionary<string, Pict> pictures = new Dictionary<string, Pict>();


    public GetPicture(string ID, GetPictureSuccess success, ErrorCallack fail) {
        _ID = ID;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        if (pictures.ContainsKey(_ID)) {
            if (_success != null) {
                _success(_ID, pictures[_ID].url, pictures[_ID].texture);
            }
            return;
        }

        // redirect=false makes the answer JSON holding the URL instead of the image itself; the
        // size is fixed at 128 by 128.
        FB.API(_ID + "/picture?redirect=false&width=128&height=128", HttpMethod.GET, Callback);
    }

    protected void Callback(IGraphResult result) {
        if (result.Error != null) {
            if (fail != null) {
                fail(_ID);
            }
        }
        else {
            var request = JSON.Parse(result.RawResult);
            _url = request["data"]["url"];
            // The download needs a MonoBehaviour to run on, so it borrows the plugin singleton,
            // which must already exist.
            FacebookPlugin.Instance.StartCoroutine(getTextureByUrl());
        }
    }

    IEnumerator getTextureByUrl() {
        WWW www = new WWW(_url);
        yield return www;

        // Each read of www.texture makes a new texture, and a failed download still gives one.
        Texture2D texture = www.error == null ? www.texture : null;
        if (texture == null) {
            if (fail != null) {
                fail(_ID);
            }

        }
        else {

            pictures[_ID] = new Pict(_url, texture);


            if (_success != null) {
                _success(_ID, _url, texture);
            }
        }


    }



    public delegate void GetPictureSuccess(string id, string url, Texture2D texture);

}
