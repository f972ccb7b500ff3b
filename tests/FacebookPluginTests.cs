/*
 * Tests the Facebook plugin's actions against graph data files. FacebookGraph writes a file of
 * canned answers keyed by method and path, FB reads it through GraphDataFile, and every request
 * sent is logged in FB.Requests. Run maps an action name to a plugin call and reports success text
 * or "fail ERROR" through one callback, while Join flattens parallel result arrays into text. A
 * test can swap GraphDataFile partway through to change what later calls see.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity;
using Host;
using Xunit;
using static Tests.Play;

namespace Tests
{
    /// <summary>Tiny graph data files for the Facebook tests, and a logged-in launch of the test panel scene.</summary>
    static class FacebookGraph
    {
        /// <summary>
        /// Every permission the game's actions ask for, separated by spaces.
        /// </summary>
        public const string AllPermissions = "public_profile email user_friends user_likes user_location publish_actions user_photos";

        /// <summary>
        /// The sample graph file placed next to the test binaries.
        /// </summary>
        public static string Example { get { return Path.Combine(AppContext.BaseDirectory, "graph.json"); } }

        /// <summary>The player 1001 with these permissions granted, and answers as "KEY", "BODY" pairs ('' quotes).</summary>
        public static string Write(string permissions, params string[] answers)
        {
            // Every file answers GET me as player 1001, and GET me/permissions with each listed
            // permission granted; an empty list gives an empty data array.
            var entries = new Dictionary<string, string>
            {
                ["GET me"] = "{'id':'1001','name':'Alex'}",
                ["GET me/permissions"] = "{'data':[" + string.Join(",", permissions.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => "{'permission':'" + p + "','status':'granted'}")) + "]}",
            };
            // Answers come in key, body pairs, and a key equal to a default entry overrides that
            // entry.
            for (int i = 0; i < answers.Length; i += 2) entries[answers[i]] = answers[i + 1];
            string dir = Path.Combine(Path.GetTempPath(), "bowling-tests");
            Directory.CreateDirectory(dir);
            // A fresh name per file stops files written within or across tests from overwriting
            // each other.
            string path = Path.Combine(dir, "graph-" + Guid.NewGuid().ToString("N") + ".json");
            // The quotes are swapped after joining, so any single quote inside a body also becomes
            // a double quote.
            File.WriteAllText(path, "{" + string.Join(",", entries.Select(e => "'" + e.Key + "':" + e.Value)).Replace('\'', '"') + "}");
            return path;
        }

        public static void LoggedIn(string graph)
        {
            // Launches the plugin's test scene with the file, logs in, and requires the session to
            // be connected before the test goes on.
            Launch(Scenes.FacebookTestScene, graph);
            FacebookPlugin.Instance.Login();
            Assert.True(FacebookPlugin.Instance.isConnected);
        }
    }

    public class FacebookPluginTests
    {
        [Fact]
        public void The_plugin_logs_in_and_hands_the_friend_list_to_its_callback()
        {
            Launch(Scenes.FacebookTestScene, FacebookGraph.Example);
            string login = null, friends = null;
            // Both callbacks write to login, so a failure would show its error text instead of
            // "ok".
            FacebookPlugin.Instance.Login(r => login = "ok", e => login = e);
            FacebookPlugin.Instance.getFriends((ids, names) => friends = Join(ids, names), e => friends = e);
            Assert.Equal("ok", login);
            Assert.Equal("1002,1003;Sam Example,Kim Test", friends);
            // Login asks only for the three basic read permissions, then reads the granted ones
            // before the friends call.
            Assert.Equal(new[] { "LogInWithReadPermissions permissions=[\"public_profile\", \"email\", \"user_friends\"]",
                "API GET me/permissions", "API GET me/friends" }, FB.Requests);
        }

        /// <summary>
        /// r3 has no data or message, so those fields come out null; r1 carries a sent gift and r2
        /// an ask.
        /// </summary>
        const string Requests = "{'data':[{'id':'r1','from':{'id':'2','name':'Sam'},'data':'send:life','message':'Hi'},"
            + "{'id':'r2','from':{'id':'3','name':'Kim'},'data':'ask:coin','message':'Pls'},{'id':'r3','from':{'id':'4','name':'Lee'}}]}";

        [Theory]
        [InlineData("getFriends", "API GET me/friends", "{'data':[{'id':'2','name':'Sam'},{'id':'3','name':'Kim'}]}", "2,3;Sam,Kim")]
        [InlineData("getLikes", "API GET me?fields=likes", "{'likes':{'data':[{'id':'p1','name':'Club','category':'Sport','created_time':'t1'}]}}", "p1;Club;Sport;t1")]
        [InlineData("GetInvitableFriends", "API GET me/invitable_friends", "{'data':[{'id':'i1','name':'Lee'}]}", "i1;Lee")]
        [InlineData("getLocation", "API GET me?fields=location", "{'location':{'id':'9','name':'Paris'}}", "9;Paris")]
        [InlineData("getDetails", "API GET me", "{'id':'1001','name':'Alex','hometown':{'id':'h','name':'Lyon'},'timezone':1}", "1001;Alex;null;h;Lyon;null;null;null;1;null")]
        [InlineData("getAllAppScore", "API GET 123456789/scores", "{'data':[{'user':{'id':'1','name':'A'},'score':20},{'user':{'id':'2','name':'B'},'score':'7'},{'user':{'id':'3','name':'C'}}]}", "1,2,3;A,B,C;20,7,0")]
        [InlineData("getAllAppRequests", "API GET me/apprequests", Requests, "r1,r2,r3;2,3,4;Sam,Kim,Lee;send:life,ask:coin,null;Hi,Pls,null")]
        [InlineData("GetGifts", "API GET me/apprequests", Requests, "r1;life;2;Sam")]
        [InlineData("GetAskGifts", "API GET me/apprequests", Requests, "r2;coin;3;Kim")]
        [InlineData("getAllAppAchievements", "API GET 123456789/achievements", "{'data':[{'id':'a1','url':'u1','type':'game.achievement','title':'Strike','image':[{'url':'i1'}],'description':'D','updated_time':'t','data':{'points':10}}]}", "u1;game.achievement;Strike;i1;D;t;10;a1")]
        [InlineData("GetObjects", "API GET me/objects/life", "{'data':[{'id':'o1','type':'game:life','title':'Life'}]}", "o1;game:life;Life")]
        [InlineData("DeleteObject", "API DELETE me/o1", "{'success':true}", "{\"success\":true}")]
        [InlineData("DeleteRequest", "API DELETE r1", "{'success':true}", "{\"success\":true}")]
        [InlineData("getQuery", "API GET me/albums", "{'data':[]}", "{\"data\":[]}")]
        [InlineData("postQuery", "API POST me/feed message=Hi", "{'id':'f1'}", "{\"id\":\"f1\"}")]
        [InlineData("submitScore", "API POST me/scores score=1200", "{'success':true}", "{\"success\":true}")]
        [InlineData("unlockAchievement", "API POST me/achievements achievement=https://game.example/a1", "{'success':true}", "{\"success\":true}")]
        [InlineData("updateAchievement", "API POST a1 points=50", "{'success':true}", "{\"success\":true}")]
        public void Each_action_parses_its_graph_answer_into_success_and_a_missing_answer_into_fail(string action, string sent, string body, string expected)
        {
            // The graph key is the method and path of the logged request, so "API POST me/feed
            // message=Hi" gives "POST me/feed".
            string key = string.Join(" ", sent.Split(' ').Skip(1).Take(2));
            FacebookGraph.LoggedIn(FacebookGraph.Write(FacebookGraph.AllPermissions, key, body));
            Assert.Equal(expected, Run(action));
            Assert.Equal(sent, FB.Requests.Last());

            // Write("") makes a fresh file, which is then overwritten with an empty object so that
            // not even GET me is answered; the session stays connected from before.
            FB.GraphDataFile = FacebookGraph.Write("");
            File.WriteAllText(FB.GraphDataFile, "{}");
            Assert.Equal("fail The service has no answer for " + key, Run(action));
        }

        /// <summary>
        /// Both AppRequest forms, comma-separated ids and an array, must send the same to list;
        /// gifts add an action type, an object id, data and a cap of 100 recipients.
        /// </summary>
        [Theory]
        [InlineData("AppRequest to", "AppRequest message=\"M\" to=[\"2\", \"3\"] filters=null excludeIds=null maxRecipients=null data=\"\" title=\"T\"", "\"to\":[\"2\",\"3\"]")]
        [InlineData("AppRequest array", "AppRequest message=\"M\" to=[\"2\", \"3\"] filters=null excludeIds=null maxRecipients=null data=\"\" title=\"T\"", "\"to\":[\"2\",\"3\"]")]
        [InlineData("SendGift", "AppRequest message=\"M\" actionType=SEND objectId=\"life\" filters=null excludeIds=null maxRecipients=100 data=\"send:life\" title=\"T\"", "\"request\"")]
        [InlineData("AskGift", "AppRequest message=\"M\" actionType=ASKFOR objectId=\"life\" filters=null excludeIds=null maxRecipients=100 data=\"ask:life\" title=\"T\"", "\"request\"")]
        [InlineData("inviteFriends", "AppRequest message=\"M\" to=null filters=null excludeIds=null maxRecipients=null data=null title=\"T\"", "\"request\"")]
        [InlineData("statusFeed", "FeedShare toId=\"2\" link=https://game.example/ linkName=\"N\" linkCaption=\"C\" linkDescription=\"D\" picture=https://game.example/p.png mediaSource=\"S\"", "\"id\"")]
        [InlineData("getDeepLink", "GetAppLink", "\"url\"")]
        public void Each_dialog_action_sends_its_request_and_hands_the_answer_to_success(string action, string sent, string answer)
        {
            // The sample graph holds the dialog answers, and only a fragment of each answer is
            // checked.
            FacebookGraph.LoggedIn(FacebookGraph.Example);
            Assert.Contains(answer, Run(action));
            Assert.Equal(sent, FB.Requests.Last());
        }

        [Fact]
        public void SendScreenshot_uploads_the_file_TakeScreenshot_wrote_at_frame_end()
        {
            FacebookGraph.LoggedIn(FacebookGraph.Write(FacebookGraph.AllPermissions, "POST me/photos", "{'id':'p1'}"));
            // The action takes the screenshot, lets a frame pass so the file is written, and then
            // uploads it.
            Assert.Equal("{\"id\":\"p1\"}", Run("SendScreenshot"));
            long size = new FileInfo(Path.Combine(DataPath, "shot.png")).Length;
            // The logged size must match the file on disk, so the upload sends the whole
            // screenshot.
            Assert.Equal("API POST me/photos message=My score image=<" + size + " bytes>", FB.Requests.Last());
        }

        [Theory]
        [InlineData("getFriends", "user_friends", "LogInWithReadPermissions permissions=[\"user_friends\"]")]
        [InlineData("getLikes", "user_likes", "LogInWithReadPermissions permissions=[\"user_likes\"]")]
        [InlineData("GetInvitableFriends", "user_friends", "LogInWithReadPermissions permissions=[\"user_friends\"]")]
        [InlineData("getLocation", "user_location", "LogInWithReadPermissions permissions=[\"user_location\"]")]
        [InlineData("getAllAppScore", "user_friends", "LogInWithReadPermissions permissions=[\"user_friends\"]")]
        [InlineData("submitScore", "publish_actions", "LogInWithPublishPermissions permissions=[\"publish_actions\"]")]
        [InlineData("SendScreenshot", "publish_actions, user_photos", "LogInWithPublishPermissions permissions=[\"publish_actions\", \"user_photos\"]")]
        public void A_missing_permission_is_asked_once_through_the_popup_then_the_action_fails_with_NoPermission(string action, string asked, string login)
        {
            // Only public_profile is granted, so each action here lacks the permission it needs.
            FacebookGraph.LoggedIn(FacebookGraph.Write("public_profile"));
            string got = null;
            // The callback stays unfired while the popup waits for the player.
            Run(action, r => got = r);
            Assert.Null(got);
            Assert.Equal("The game needs your permission on Facebook: " + asked, Text("PermissionText"));
            Do("click BtnPermission");
            // The popup logs in with just the missing permissions, read or publish as the action
            // needs, then reads permissions again; they are still missing, so the action fails.
            Assert.Equal(new[] { login, "API GET me/permissions" }, FB.Requests.TakeLast(2));
            Assert.Equal("fail NoPermission", got);
            Assert.False(Shown("FacebookPermission"));
        }

        [Fact]
        public void A_permission_granted_through_the_popup_runs_the_action_again()
        {
            FacebookGraph.LoggedIn(FacebookGraph.Write("public_profile"));
            string got = null;
            Run("getLocation", r => got = r);
            // Swaps the graph before the click so that the re-read finds the permission and the
            // action runs again.
            FB.GraphDataFile = FacebookGraph.Write(FacebookGraph.AllPermissions, "GET me?fields=location", "{'location':{'id':'9','name':'Paris'}}");
            Do("click BtnPermission");
            Assert.Equal("9;Paris", got);
        }

        [Fact]
        public void Login_fails_when_cancelled_when_the_user_is_unknown_and_when_permissions_cannot_be_read()
        {
            string got = null;
            Launch(Scenes.FacebookTestScene, FacebookGraph.Example);
            // The cancel command makes the next login answer Cancelled.
            Do("cancel");
            FacebookPlugin.Instance.Login(r => got = r, e => got = e);
            Assert.Equal("Cancelled", got);

            // With no GET me answer the user is unknown, and login fails.
            FB.GraphDataFile = FacebookGraph.Write("");
            File.WriteAllText(FB.GraphDataFile, "{}");
            FacebookPlugin.Instance.Login(r => got = r, e => got = e);
            Assert.StartsWith("Login failed", got);

            FB.GraphDataFile = FacebookGraph.Write("");
            // The user is known but the permissions cannot be read, and that service error is
            // passed on.
            File.WriteAllText(FB.GraphDataFile, "{\"GET me\":{\"id\":\"1001\"}}");
            FacebookPlugin.Instance.Login(r => got = r, e => got = e);
            Assert.Equal("The service has no answer for GET me/permissions", got);
        }

        [Fact]
        public void Login_leaves_out_permissions_the_game_does_not_use()
        {
            string got = null;
            Launch(Scenes.FacebookTestScene, FacebookGraph.Write("public_profile user_birthday user_friends"));
            FacebookPlugin.Instance.Login(r => got = "ok", e => got = e);
            Assert.Equal("ok", got);
            // user_birthday is dropped; only the permissions the game knows are kept, in their
            // order.
            Assert.Equal(new[] { enumPermission.public_profile, enumPermission.user_friends }, Permission.permissions);
        }

        [Fact]
        public void A_downloaded_picture_is_cached_by_id_and_asked_no_more()
        {
            string png = Path.Combine(Path.GetTempPath(), "bowling-tests", "picture-7.png");
            FacebookGraph.LoggedIn(FacebookGraph.Write(FacebookGraph.AllPermissions,
                "GET 7/picture?redirect=false&width=128&height=128", "{'data':{'url':'" + png.Replace("\\", "/") + "'}}"));
            // The file is written after the graph, so the picture answer points at a file that
            // exists when it is loaded.
            File.WriteAllBytes(png, new byte[] { 1, 2, 3 });
            var got = new List<string>();
            FacebookPlugin.Instance.getPicture("7", (id, url, texture) => got.Add(id + " " + texture.bytes.Length), e => got.Add("fail " + e));
            // Lets the picture load finish before asking again.
            Do("wait 0.1");
            // The second ask is served from the cache at once, with no wait and no new graph
            // request.
            FacebookPlugin.Instance.getPicture("7", (id, url, texture) => got.Add(id + " " + texture.bytes.Length), e => got.Add("fail " + e));
            Assert.Equal(new[] { "7 3", "7 3" }, got);
            Assert.Single(FB.Requests, r => r.Contains("7/picture"));
        }

        [Fact]
        public void A_picture_that_cannot_be_read_or_downloaded_fails_with_its_id_and_is_asked_again()
        {
            FacebookGraph.LoggedIn(FacebookGraph.Write(FacebookGraph.AllPermissions,
                "GET 8/picture?redirect=false&width=128&height=128", "{'data':{'url':'/nowhere/8.png'}}"));
            var got = new List<string>();
            foreach (string id in new[] { "8", "9", "8" })
            {
                FacebookPlugin.Instance.getPicture(id, (i, url, texture) => got.Add(i), e => got.Add("fail " + e));
                Do("wait 0.1");
            }
            // Failures report the id and are not cached, so 8 is requested again.
            Assert.Equal(new[] { "fail 8", "fail 9", "fail 8" }, got);
            Assert.Equal(2, FB.Requests.Count(r => r.Contains("8/picture")));
        }

        /// <summary>Runs the named action with lambdas; the result as text, "fail ERROR" on failure.</summary>
        static string Run(string action)
        {
            // Stays null if the action has not answered by the time Run returns, as when a popup
            // is waiting.
            string got = null;
            Run(action, r => got = r);
            return got;
        }

        static void Run(string action, Action<string> done)
        {
            FacebookPlugin fb = FacebookPlugin.Instance;
            // Every failure reaches the same callback with a "fail " prefix, so one string carries
            // both outcomes.
            FacebookAction.ErrorCallack fail = e => done("fail " + e);
            Action<string> raw = done;
            switch (action)
            {
                case "getFriends": fb.getFriends((a, b) => done(Join(a, b)), fail); break;
                case "getLikes": fb.getLikes((a, b, c, d) => done(Join(a, b, c, d)), fail); break;
                case "GetInvitableFriends": new GetInvitableFriends((a, b) => done(Join(a, b)), fail).Execute(); break;
                case "getLocation": fb.getLocation((a, b) => done(Join(a, b)), fail); break;
                case "getDetails": fb.getDetails((a, b, c, d, e, f, g, h, i, j) => done(Join(a, b, c, d, e, f, g, h, i, j)), fail); break;
                // The scores are joined here because Join accepts only strings and string arrays.
                case "getAllAppScore": fb.getAllAppScore((a, b, c) => done(Join(a, b, string.Join(",", c))), fail); break;
                case "getAllAppRequests": fb.getAllAppRequests((a, b, c, d, e) => done(Join(a, b, c, d, e)), fail); break;
                case "GetGifts": fb.GetGifts((a, b, c, d) => done(Join(a, b, c, d)), fail); break;
                case "GetAskGifts": fb.GetAskGifts((a, b, c, d) => done(Join(a, b, c, d)), fail); break;
                case "getAllAppAchievements": fb.getAllAppAchievements((a, b, c, d, e, f, g, h) => done(Join(a, b, c, d, e, f, g, h)), fail); break;
                // Some actions run as action objects built with their callbacks and started by
                // Execute.
                case "GetObjects": new GetObjects("life", (a, b, c) => done(Join(a, b, c)), fail).Execute(); break;
                case "DeleteObject": new DeleteObject("o1", r => raw(r), fail).Execute(); break;
                case "DeleteRequest": fb.DeleteRequest("r1", r => raw(r), fail); break;
                case "getQuery": fb.getQuery("me/albums", r => raw(r), fail); break;
                case "postQuery": fb.postQuery("me/feed", new Dictionary<string, string> { { "message", "Hi" } }, r => raw(r), fail); break;
                case "submitScore": fb.submitScore(1200, r => raw(r), fail); break;
                case "unlockAchievement": fb.unlockAchievement("https://game.example/a1", r => raw(r), fail); break;
                case "updateAchievement": fb.updateAchievementActionProperty("a1", "points", "50", r => raw(r), fail); break;
                case "SendScreenshot":
                    // The screenshot is written at frame end, so a short wait lets a frame finish
                    // before the upload reads the file.
                    fb.TakeScreenshot("shot.png");
                    Do("wait 0.01");
                    fb.SendScreenshot("My score", r => raw(r), fail);
                    break;
                case "AppRequest to": fb.AppRequest("T", "M", "2,3", r => raw(r), fail); break;
                case "AppRequest array": fb.AppRequest("T", "M", new[] { "2", "3" }, r => raw(r), fail); break;
                case "SendGift": fb.SendGift("T", "M", "life", r => raw(r), fail); break;
                case "AskGift": fb.AskGift("T", "M", "life", r => raw(r), fail); break;
                case "inviteFriends": fb.inviteFriends("T", "M", r => raw(r), fail); break;
                case "statusFeed": fb.statusFeed("2", new Uri("https://game.example/"), new Uri("https://game.example/p.png"), "N", "C", "D", "S", r => raw(r), fail); break;
                case "getDeepLink": fb.getDeepLink(r => raw(r), fail); break;
                // An unknown action name fails the test at once.
                default: throw new ArgumentException(action);
            }
        }

        /// <summary>Parallel arrays as "a,b;c,d", null entries as "null".</summary>
        static string Join(params object[] parts)
        {
            // A part that is neither a string array nor a string would fail the cast.
            return string.Join(";", parts.Select(p => p is string[] a ? string.Join(",", a.Select(s => s ?? "null")) : (string)p ?? "null"));
        }
    }
}
