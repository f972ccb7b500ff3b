/*
 * Starts the Facebook SDK once per run and gives the rest of the game one method per Facebook
 * operation. Each method builds the matching FacebookAction object from its arguments and
 * callbacks and calls Execute at once, so results arrive later through the success or fail
 * delegates, never as return values. Awake sets the static instance and destroys later copies, so
 * Instance is null until the first plugin object has awoken. The only other shared state is the
 * last screenshot name, which TakeScreenshot stores and SendScreenshot reads, so those two must be
 * called in that order.
 */
using System;
using System.Collections.Generic;
using Facebook.Unity;
using Ionic.Zlib;
using UnityEngine;

public class FacebookPlugin : MonoBehaviour {
    /// <summary>
    /// Set by the first plugin to run Awake; GetPicture borrows it to start its download coroutine.
    /// </summary>
    private static FacebookPlugin instance;

    /// <summary>
    /// Null until TakeScreenshot runs; SendScreenShot treats it as a file name under the persistent
    /// data path.
    /// </summary>
    private string lastScreenShotName;

    /// <summary>
    /// Read from the SDK's current access token each time, so it has a value only once a login has
    /// produced a token.
    /// </summary>
    public string UserID {
        get {
            return AccessToken.CurrentAccessToken.UserId;
        }
    }

    public static FacebookPlugin Instance {
        get {
            return instance;
        }
    }

    /// <summary>
    /// Asks the SDK on every read instead of caching, so it reflects logouts at once.
    /// </summary>
    public bool isConnected {
        get {
            return FB.IsLoggedIn;
        }
    }

    #region Initialisation
    /// <summary>
    /// A second plugin removes both the component and its game object and returns before touching
    /// instance, so FB.Init runs only once.
    /// </summary>
    void Awake() {
        if (instance != null && instance != this) {
            Destroy(this);
            Destroy(gameObject);
            return;
        }
        instance = this;
        // Keeps the plugin across scene loads so Instance stays valid and coroutines started on it
        // keep running.
        DontDestroyOnLoad(this);
        initFacebook();
    }

    void initFacebook() {
        Debug.Log("FACEBOOK init");
        FB.Init(OnInitComplete, OnHideUnity);
    }

    /// <summary>
    /// Permission.getApiPermissions is called only when a user is already logged in at start-up;
    /// otherwise the permission state is left for Login to fill.
    /// </summary>
    void OnInitComplete() {
        Debug.Log("FACEBOOK FB.IsLoggedIn=" + FB.IsLoggedIn);
        if (FB.IsLoggedIn)
            Permission.getApiPermissions();
    }

    /// <summary>
    /// Does nothing when the SDK hides or shows Unity.
    /// </summary>
    void OnHideUnity(bool isGameShown) {
    }

    #endregion

    public void Logout() {
        FB.LogOut();
    }

    #region Login
    public void Login(Login.LoginSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new Login(success, fail).Execute();
    }

    #endregion

    #region Capture Screen and share
    /// <summary>
    /// The name is stored before the capture so the next SendScreenshot uploads this image;
    /// SendScreenShot joins it to the persistent data path, so it should be a bare file name.
    /// </summary>
    public void TakeScreenshot(string name) {
        lastScreenShotName = name;
        Application.CaptureScreenshot(name);
    }

    public void SendScreenshot(string message, SendScreenShot.SendScreenShotSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new SendScreenShot(message, lastScreenShotName, success, fail).Execute();
    }
    #endregion

    #region Get infos
    public void getFriends(GetFriends.GetFriendsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetFriends(success, fail).Execute();
    }

    public void getLikes(GetLikes.GetLikesSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetLikes(success, fail).Execute();
    }

    /// <summary>
    /// A null or empty ID falls back to the logged-in user's ID, so getPicture() fetches the
    /// player's own picture, possibly straight from GetPicture's cache.
    /// </summary>
    public void getPicture(string ID = null, GetPicture.GetPictureSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        if (string.IsNullOrEmpty(ID)) {
            ID = UserID;
        }

        new GetPicture(ID, success, fail).Execute();
    }

    public void getLocation(GetLocation.GetLocationSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetLocation(success, fail).Execute();
    }
    #endregion

    #region Scores
    public void submitScore(int score, SubmitScore.SubmitScoreSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new SubmitScore(score, success, fail).Execute();
    }

    public void getAllAppScore(GetAllAppScore.GetAllAppScoreSuccess success = null, FacebookAction.ErrorCallack fail = null) {

        new GetAllAppScore(success, fail).Execute();

    }
    #endregion

    #region Wall
    public void statusFeed(string feedToId, Uri feedLink, Uri pictureLink, string name, string caption, string description, string feedMediaSource, StatusFeed.StatusFeedSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new StatusFeed(feedToId, feedLink, pictureLink, name, caption, description, feedMediaSource, success, fail).Execute();
    }
    #endregion

    #region Details
    public void getDetails(GetDetails.GetDetailsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetDetails(success, fail).Execute();
    }
    #endregion

    #region Invite friends & Deep Link
    public void inviteFriends(string title, string message, InviteFriends.InviteFriendsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new InviteFriends(title, message, success, fail).Execute();
    }

    public void getDeepLink(GetDeepLink.GetDeepLinkSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetDeepLink(success, fail).Execute();
    }
    #endregion

    #region Achievements

    public void getAllAppRequests(GetAllAppRequests.GetAllAppRequestsSuccess success = null, FacebookAction.ErrorCallack fail = null) {

        new GetAllAppRequests(success, fail).Execute();

    }

    public void unlockAchievement(string url, UnlockAchievement.UnlockAchievementSuccess success = null, FacebookAction.ErrorCallack fail = null) {

        new UnlockAchievement(url, success, fail).Execute();

    }

    public void getAllAppAchievements(GetAllAchievements.GetAllAchievementsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetAllAchievements(success, fail).Execute();
    }

    /// <summary>
    /// An empty achievement id returns without calling either callback.
    /// </summary>
    public void updateAchievementActionProperty(string achievement_id, string fieldName, string fieldValue, UpdateAchievement.UpdateAchievementSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        if (string.IsNullOrEmpty(achievement_id)) {
            return;
        }

        new UpdateAchievement(achievement_id, fieldName, fieldValue, success, fail).Execute();
    }
    #endregion

    #region Query

    /// <summary>
    /// An empty query is dropped without calling either callback; data goes as POST form fields.
    /// </summary>
    public void postQuery(string query, Dictionary<string, string> data, PostQuery.PostQuerySuccess success = null, FacebookAction.ErrorCallack fail = null) {
        if (string.IsNullOrEmpty(query)) {
            return;
        }

        new PostQuery(query, data, success, fail).Execute();
    }

    public void getQuery(string query, GetQuery.GetQuerySuccess success = null, FacebookAction.ErrorCallack fail = null) {
        if (string.IsNullOrEmpty(query)) {
            return;
        }

        new GetQuery(query, success, fail).Execute();
    }

    #endregion

    #region Request
    /// <summary>
    /// Unlike the other guards, this one logs an error before returning, though fail is still not
    /// called.
    /// </summary>
    public void DeleteRequest(string appRequestId, DeleteRequest.DeleteRequestSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        if (string.IsNullOrEmpty(appRequestId)) {
            Debug.LogError("Param NULL");
            return;
        }

        new DeleteRequest(appRequestId, success, fail).Execute();
    }

    /// <summary>
    /// This overload and the next differ only in whether the recipient is one ID or an array; both
    /// pass straight to the matching AppRequest constructor.
    /// </summary>
    public void AppRequest(string title, string message, string to, AppRequest.AppRequestSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new AppRequest(title, message, to, success, fail).Execute();
    }

    public void AppRequest(string title, string message, string[] to, AppRequest.AppRequestSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new AppRequest(title, message, to, success, fail).Execute();
    }
    #endregion

    #region Gifts
    /// <summary>
    /// SendGift tags the request data with the object ID so GetGifts can pick these requests out
    /// later.
    /// </summary>
    public void SendGift(string title, string message, string objectID, SendGift.SendGiftSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new SendGift(title, message, objectID, success, fail).Execute();
    }

    public void AskGift(string title, string message, string objectID, AskGift.AskGiftSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new AskGift(title, message, objectID, success, fail).Execute();
    }

    public void GetGifts(GetGifts.GetGiftsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetGifts(success, fail).Execute();
    }

    public void GetAskGifts(GetAskGifts.GetAskGiftsSuccess success = null, FacebookAction.ErrorCallack fail = null) {
        new GetAskGifts(success, fail).Execute();
    }
    #endregion

}
