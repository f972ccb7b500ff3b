/*
 * Drives the home screen's Facebook leaderboard using graph data files written by FacebookGraph.
 * Clicking Facebook logs in, fetches the app's scores and fills one row per player, loading each
 * player's picture when the graph has one. The screen is read back from the printed scene dump
 * returned by Show.
 */
using System.IO;
using System.Linq;
using Facebook.Unity;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class FacebookLeaderboardTests
    {
        /// <summary>
        /// Single quotes become double quotes when FacebookGraph.Write saves the file; Alex ranks
        /// first with 1520 and Sam second with 980.
        /// </summary>
        const string Scores = "{'data':[{'user':{'id':'1001','name':'Alex'},'score':1520},{'user':{'id':'1002','name':'Sam'},'score':980}]}";

        static string Picture()
        {
            string png = Path.Combine(Path.GetTempPath(), "bowling-tests", "picture-1001.png");
            File.WriteAllBytes(png, new byte[] { 1 });
            // Forward slashes keep the path free of backslashes, which would act as escapes inside
            // the JSON string.
            return png.Replace("\\", "/");
        }

        [Fact]
        public void The_home_Facebook_button_logs_in_and_shows_one_row_per_app_score_with_its_picture()
        {
            string png = Picture();
            Home(FacebookGraph.Write(FacebookGraph.AllPermissions, "GET 123456789/scores", Scores,
                "GET 1001/picture?redirect=false&width=128&height=128", "{'data':{'url':'" + png + "'}}"));
            Do("click Facebook", "wait 1");
            Assert.Equal("LogInWithReadPermissions permissions=[\"public_profile\", \"email\", \"user_friends\"]", FB.Requests[0]);
            string screen = Show();
            Assert.Contains("LeaderboardGrid: [Alex]  [Sam]", screen);
            Assert.Contains("Alex: bgWhite=sprite:  bgBlue=sprite:  number=\"#1\"  name=\"Alex\"  score=\"1520\"  picture=texture:" + png, screen);
            // Sam has no picture answer, so his row keeps the default picture.
            Assert.Contains("Sam: bgWhite=sprite:  bgBlue=sprite:  number=\"#2\"  name=\"Sam\"  score=\"980\"  picture=texture:defaultPicture", screen);
            Assert.False(Shown("FacebookLoading"));
        }

        [Fact]
        public void A_score_error_closes_the_leaderboard_and_shows_the_error()
        {
            Home(FacebookGraph.Write(FacebookGraph.AllPermissions));
            Do("click Facebook", "wait 1");
            Assert.False(Shown("FacebookLeaderboard") || Shown("FacebookLoading"));
            // The graph has no scores answer, so the error text is shown and both panels close.
            Assert.Equal("The service has no answer for GET 123456789/scores", Text("MessageText"));
        }

        [Fact]
        public void Reopening_refills_the_same_rows_without_logging_in_again_and_reuses_downloaded_pictures()
        {
            string png = Picture();
            Home(FacebookGraph.Write(FacebookGraph.AllPermissions, "GET 123456789/scores", Scores,
                "GET 1001/picture?redirect=false&width=128&height=128", "{'data':{'url':'" + png + "'}}"));
            // The new data swaps the order, with Sam leading on 2000.
            Do("click Facebook", "wait 1", "click CloseLeaderboard");
            FB.GraphDataFile = FacebookGraph.Write(FacebookGraph.AllPermissions, "GET 123456789/scores",
                "{'data':[{'user':{'id':'1002','name':'Sam'},'score':2000},{'user':{'id':'1001','name':'Alex'},'score':1520}]}");
            Do("click Facebook", "wait 1");
            string screen = Show();
            Assert.Contains("LeaderboardGrid: [Sam]  [Alex]" + System.Environment.NewLine, screen);
            Assert.Contains("Alex: bgWhite=sprite:  bgBlue=sprite:  number=\"#2\"  name=\"Alex\"  score=\"1520\"  picture=texture:" + png, screen);
            // Reopening reuses the session, and Alex's picture is cached from the first download;
            // Sam's picture never loaded, so it is asked for again each time.
            Assert.Single(FB.Requests, r => r.StartsWith("LogIn"));
            Assert.Single(FB.Requests, r => r.Contains("1001/picture"));
            Assert.Equal(2, FB.Requests.Count(r => r.Contains("1002/picture")));

            Do("click CloseLeaderboard");
            FB.GraphDataFile = FacebookGraph.Write(FacebookGraph.AllPermissions, "GET 123456789/scores",
                "{'data':[{'user':{'id':'1002','name':'Sam'},'score':2000}]}");
            Do("click Facebook", "wait 1");
            // Alex is gone from the data, so his row is removed rather than kept.
            Assert.Contains("LeaderboardGrid: [Sam]" + System.Environment.NewLine, Show());
        }
    }
}
