/*
 * Presses the buttons of the Facebook test panel scene and checks the line each writes to the
 * output log. Every test first logs in through the panel. The graphs are written with all
 * permissions plus canned replies for the paths a button reads, and the expected lines show how
 * each reply is rendered.
 */
using System.IO;
using Host;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class FacebookTestPanelTests
    {
        [Fact]
        public void The_test_panel_logs_in_and_lists_the_friends()
        {
            Launch(Scenes.FacebookTestScene, FacebookGraph.Example);
            // Output gathers the log of both steps, so the login line and the friend entries are
            // checked in one string.
            string output = Output("gui Login", "gui getFriends");
            Assert.Contains("[fb] LogInWithReadPermissions", output);
            Assert.Contains("[id : 1002, name : Sam Example]", output);
            Assert.Contains("[id : 1003, name : Kim Test]", output);
        }

        [Theory]
        [InlineData("Logout", "[fb] LogOut")]
        [InlineData("getUserLikes", "[a : p1, b : Club, c : Sport, d : t1]")]
        [InlineData("AppRequest", "[fb] AppRequest message=\"Come and play this game\" to=[\"1001\"] filters=null excludeIds=null maxRecipients=null data=\"\" title=\"Invitation\"")]
        [InlineData("getLocation", "[fb] API GET me?fields=location")]
        [InlineData("submitScore", "[fb] API POST me/scores score=20")]
        [InlineData("getAllAppScore", "[fb] API GET 123456789/scores")]
        [InlineData("getMyProfilePicture", "[fb] API GET 1001/picture?redirect=false&width=128&height=128")]
        [InlineData("getAllAppRequests", "[fb] API GET me/apprequests")]
        [InlineData("getAllAppAchievements", "[fb] API GET 123456789/achievements")]
        [InlineData("getDeepLink", "[fb] GetAppLink")]
        [InlineData("inviteFriends", "[fb] AppRequest message=\"Message\" to=null filters=null excludeIds=null maxRecipients=null data=null title=\"Title\"")]
        [InlineData("getQuery", "[fb] API GET me\n")]
        [InlineData("AskFor", "[fb] AppRequest message=\"Please, send me a life\" actionType=ASKFOR objectId=\"YOUR_OBJECT_ID\" filters=null excludeIds=null maxRecipients=100 data=\"ask:YOUR_OBJECT_ID\" title=\"Demande\"")]
        [InlineData("Send Object", "[fb] AppRequest message=\"I give you a little present\" actionType=SEND objectId=\"YOUR_OBJECT_ID\" filters=null excludeIds=null maxRecipients=100 data=\"send:YOUR_OBJECT_ID\" title=\"Sent\"")]
        [InlineData("Get Gifts", "[ ids : r1 | objectID : life | fromId : 2 | fromName : Sam]")]
        [InlineData("Get Asked Gifts", "[ ids : r2 | objectID : coin | fromId : 3 | fromName : Kim]")]
        public void Each_panel_button_calls_its_plugin_method(string caption, string expected)
        {
            // The two canned requests carry data 'send:life' and 'ask:coin'. The expected gift
            // lines show the prefix choosing which list a request lands in and the rest becoming
            // its objectID. The likes reply's id, name, category and created_time come out as a,
            // b, c and d.
            Launch(Scenes.FacebookTestScene, FacebookGraph.Write(FacebookGraph.AllPermissions,
                "GET me?fields=likes", "{'likes':{'data':[{'id':'p1','name':'Club','category':'Sport','created_time':'t1'}]}}",
                "GET me/apprequests", "{'data':[{'id':'r1','from':{'id':'2','name':'Sam'},'data':'send:life'},{'id':'r2','from':{'id':'3','name':'Kim'},'data':'ask:coin'}]}"));
            Do("gui Login");
            Assert.Contains(expected, Output("gui " + caption));
        }

        [Fact]
        public void The_screenshot_button_captures_and_sends_the_capture_with_its_message()
        {
            Launch(Scenes.FacebookTestScene, FacebookGraph.Write(FacebookGraph.AllPermissions, "POST me/photos", "{'id':'p1'}"));
            string output = Output("gui Login", "gui TakeScreenshotWithMessage", "wait 0.1");
            // The capture is read back from test.png under DataPath, and the logged POST must
            // report exactly that file's byte count alongside the message.
            long size = new FileInfo(Path.Combine(DataPath, "test.png")).Length;
            Assert.Contains("[fb] API POST me/photos message=My message image=<" + size + " bytes>", output);
        }
    }
}
