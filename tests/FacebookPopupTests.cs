/*
 * Drives the Facebook popups through scripted clicks against a canned graph and checks what they
 * show. The tests cover the shared backdrop and its open and close events, relayout on screen
 * rotation, the order in which back closes popups, invites, the permission popup and the in-game
 * options route to the leaderboard. In these runs the example graph starts the session connected,
 * so the first LeaderboardLogin click logs out and a second one logs back in.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class FacebookPopupTests
    {
        [Fact]
        public void Popups_share_one_backdrop_opened_and_closed_once_and_their_buttons_close_them_one_by_one()
        {
            // Handlers are attached after Home, so only the popups' own Open and Close raises are
            // counted. The final pair (1, 1) shows that the login toggles, the message and the
            // leaderboard never reopened or reclosed the shared backdrop in between.
            Home(FacebookGraph.Example);
            int opened = 0, closed = 0;
            FacebookManager.Instance.Open += () => opened++;
            FacebookManager.Instance.Close += () => closed++;
            Do("click Facebook", "wait 1", "click LeaderboardLogin");
            Assert.Equal("Log in", Text("LeaderboardLoginLabel"));
            Assert.False(FacebookPlugin.Instance.isConnected);
            Do("click LeaderboardLogin");
            Assert.Equal("Log out", Text("LeaderboardLoginLabel"));
            Assert.Equal("You are now connected", Text("MessageText"));
            Do("click CloseMessage");
            Assert.True(Shown("FacebookLeaderboard") && Shown("FacebookBackground"));
            Do("click CloseLeaderboard");
            Assert.False(Shown("FacebookLeaderboard") || Shown("FacebookBackground") || FacebookManager.Instance.isOpen);
            Assert.Equal((1, 1), (opened, closed));
        }

        [Fact]
        public void An_orientation_flip_sets_the_UIRoot_heights_and_relays_the_leaderboard_grid_and_the_message()
        {
            Home(FacebookGraph.Example);
            Do("click Facebook", "wait 1", "click LeaderboardLogin", "click LeaderboardLogin", "wait 0.1");
            UIRoot root = FacebookManager.Instance.GetComponent<UIRoot>();
            UIGrid grid = GameObject.Find("LeaderboardGrid").GetComponent<UIGrid>();
            UILabel message = GameObject.Find("MessageText").GetComponent<UILabel>();
            // The frame is rescaled to 600 by 400 before the flip so the message size can be
            // checked: each label measure comes out 20 less, 580 by 380.
            GameObject.Find("MessageFrame").transform.localScale = new Vector3(600, 400, 1);

            // Landscape at 1280 by 720 sets all three UIRoot heights to 780. It lays the
            // leaderboard out two per row at 250 wide, and each item is sized 240, 10 under the
            // cell.
            Do("screen 1280 720", "wait 0.1");
            Assert.Equal((780, 780, 780), (root.manualHeight, root.minimumHeight, root.maximumHeight));
            Assert.Equal((2, 250f), (grid.maxPerLine, grid.cellWidth));
            Assert.Equal(240f, GameObject.Find("Alex Sample").GetComponent<ItemLeaderboard>().size);
            Assert.Equal((580, 380), (message.lineWidth, message.lineHeight));

            // Portrait at 720 by 1280 uses the screen height, 1280, and a single column 515 wide.
            Do("screen 720 1280", "wait 0.1");
            Assert.Equal((1280, 1280, 1280), (root.manualHeight, root.minimumHeight, root.maximumHeight));
            Assert.Equal((1, 515f), (grid.maxPerLine, grid.cellWidth));
        }

        [Fact]
        public void Back_closes_loading_and_the_message_then_the_permission_then_the_leaderboard()
        {
            Home(FacebookGraph.Example);
            Do("click Facebook", "wait 1");
            FacebookManager manager = FacebookManager.Instance;
            manager.showPermission("Allow?", "Allow", () => { });
            manager.showMsg("Hello");
            manager.showLoading();
            // Loading and message close together on the first back, leaving the permission popup
            // above the leaderboard.
            manager.back();
            Assert.False(Shown("FacebookLoading") || Shown("FacebookMessage"));
            Assert.True(Shown("FacebookPermission"));
            manager.back();
            Assert.False(Shown("FacebookPermission"));
            Assert.True(Shown("FacebookLeaderboard") && Shown("FacebookBackground"));
            manager.back();
            Assert.False(Shown("FacebookLeaderboard") || Shown("FacebookBackground"));
        }

        [Fact]
        public void Invite_asks_friends_with_the_leaderboard_texts_only_when_connected()
        {
            Home(FacebookGraph.Example);
            Do("click Facebook", "wait 1", "click Invite");
            Assert.Equal("AppRequest message=\"Come and beat my score at Bowling!\" to=null filters=null excludeIds=null maxRecipients=null data=null title=\"Bowling\"",
                FB.Requests.Last());
            // This click logs out, so the second Invite sends nothing and the last recorded
            // request stays the LogOut.
            Do("click LeaderboardLogin", "click Invite");
            Assert.Equal("LogOut", FB.Requests.Last());
        }

        [Fact]
        public void The_permission_popup_runs_nothing_while_disconnected_and_its_close_button_drops_it()
        {
            Launch(Host.Scenes.FacebookTestScene, FacebookGraph.Example);
            int runs = 0;
            FacebookManager.Instance.showPermission("Allow?", "Allow", () => runs++);
            // The session is still disconnected here, so the permission button neither runs the
            // callback nor closes the popup.
            Do("click BtnPermission");
            Assert.True(Shown("FacebookPermission"));
            Do("click ClosePermission");
            Assert.False(Shown("FacebookPermission") || Shown("FacebookBackground"));
            Assert.Equal(0, runs);
        }

        [Fact]
        public void The_game_Facebook_options_log_in_with_the_label_and_show_the_scores_only_when_connected()
        {
            Game("Alex");
            // The graph file is set after the game starts. The first FacebookScores click, made
            // while disconnected, must not open the leaderboard.
            FB.GraphDataFile = FacebookGraph.Example;
            Do("click Pause", "click FacebookOptions", "click FacebookScores");
            Assert.False(Shown("FacebookLeaderboard"));
            Do("click FacebookLogin");
            Assert.Equal("Log out", Text("FacebookLoginLabel"));
            Do("click CloseMessage", "click FacebookScores", "wait 0.1");
            Assert.True(Shown("FacebookLeaderboard"));
            Assert.Contains("number=\"#3\"  name=\"Kim Test\"  score=\"410\"", Show());
        }
    }
}
