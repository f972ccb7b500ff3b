/*
 * Posts a link story through the SDK's feed share dialog, holding every field until Execute passes
 * them on. No permission is checked; the result text goes to success and any error to fail.
 */
using System;
using Facebook.Unity;

public class StatusFeed : FacebookAction {

    private StatusFeedSuccess _success;
    private string _feedToId;
    private Uri _feedLink;
    private Uri _pictureLink;
    private string _name;
    private string _caption;
    private string _description;
    private string _feedMediaSource;

    public StatusFeed(string feedToId, Uri feedLink, Uri pictureLink, string name, string caption, string description, string feedMediaSource, StatusFeedSuccess success = null, ErrorCallack fail = null) {
        _feedToId = feedToId;
        _feedLink = feedLink;
        _pictureLink = pictureLink;
        _name = name;
        _caption = caption;
        _description = description;
        _feedMediaSource = feedMediaSource;
        _success = success;
        this.fail = fail;
    }

    public override void Execute() {
        // FeedShare takes the picture after the description, not next to the link as the
        // constructor does, so any change here must keep the SDK's order: target, link, name,
        // caption, description, picture, media source.
        FB.FeedShare(_feedToId, _feedLink, _name, _caption, _description, _pictureLink, _feedMediaSource, Callback);
    }

    protected void Callback(IShareResult result) {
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
    public delegate void StatusFeedSuccess(string response);

}
