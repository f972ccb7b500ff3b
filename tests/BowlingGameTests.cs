/*
 * Plays whole bowling games through host commands and checks the printed score sheets, the
 * game-over screen, saved scores and counters. It also covers the rating prompts, the Facebook
 * post and the usage pings. Throw knocks down the given pins, and Sheet prints one player's row of
 * frames with running totals, where '-' marks a ball or total not yet known.
 */
using System.Linq;
using Facebook.Unity;
using Host;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class BowlingGameTests
    {
        // The host's one-line print of a player's score sheet, shown or not.
        static string Sheet(int player)
        {
            // The score containers sit under ScoreContainer in player order, so the child index is
            // the player number counted from 0.
            return Commands.Sheet(GameObject.Find("ScoreContainer").transform.GetChild(player).GetComponent<UIScoreManager>());
        }

        [Fact]
        public void A_one_player_game_is_scored_on_the_sheet_and_ends_with_the_result_saved()
        {
            Game("Alex");
            int[][] balls =
            {
                AllPins, new[] { 1, 2, 3 }, new[] { 4, 5, 6, 7, 8, 9, 10 }, new[] { 1, 2, 3, 4, 5, 6, 7 }, new[] { 8 },
                AllPins, AllPins, new[] { 1, 2, 3, 4, 5 }, new[] { 6, 7, 8, 9, 10 }, new[] { 1, 2 }, new[] { 3, 4 },
                AllPins, new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { 10 }, AllPins, AllPins,
            };
            // Frame by frame the totals run: X =20 (10+3+7), 3 / =37 (10+8), 7 1 =45, X =70
            // (10+10+5), X =90 (10+5+5), 5 / =102, 2 2 =106, X =126 (10+9+1), 9 / =146 (10+10).
            // The tenth frame is still open.
            foreach (int[] pins in balls) Throw(pins);
            Assert.Equal("Alex RGBA(1, 0, 0, 1) | X =20 | 3 / =37 | 7 1 =45 | X =70 | X =90 | 5 / =102 | 2 2 =106 | X =126 | 9 / =146 | X X - =- | total 146",
                Sheet(0));

            // This is the third ball of the tenth frame, three pins: X X 3 adds 23 and ends the
            // game at 169.
            Throw(1, 2, 3);

            Assert.Equal("[FFFFFF]#1 : Alex[-]" + System.Environment.NewLine + "169 Points", Text("LabelPlayer1"));
            Assert.True(Shown("ShareFacebook"));
            Assert.False(Shown("LabelPlayer2"));
            Assert.False(Shown("RateTheGame"));
            Assert.False(Shown("UIScore(Clone)"));
            // The result lands in the high scores, the cumulated score and the finished-game
            // count, and it is tracked as a page.
            Assert.Equal(169, HighScoreManager._instance.GetHighScore()[0].score);
            Assert.Equal(169, Common.getCumulatedScore());
            Assert.Equal(1, Common.getGameFinishedCount());
            Assert.Contains("Game/Over/Scores/Player1/169", Tracked());
        }

        [Fact]
        public void Turns_pass_between_players_and_every_total_is_saved_at_the_end()
        {
            Game("Alex", "Bea");
            // Each frame Alex strikes and Bea throws 4 then 5; in the tenth frame Alex gets three
            // balls, all strikes, before the turn passes.
            for (int frame = 0; frame < 10; frame++)
            {
                Throw(AllPins);
                if (frame == 9)
                {
                    Throw(AllPins);
                    Throw(AllPins);
                    // After Alex's third tenth-frame ball the game goes on with player index 1,
                    // which is Bea.
                    Assert.False(ScoreManager.instance.GameIsOver);
                    Assert.Equal(1, ScoreManager.instance.currentPlayerIndex);
                }
                Throw(4);
                Throw(5);
            }
            // Twelve strikes make 300 for Alex, and Bea's ten frames of 9 make 90.
            Assert.EndsWith("X X X =300 | total 300 RGBA(1, 0, 0, 1)", Sheet(0));
            Assert.StartsWith("Bea RGBA(0, 0, 0, 1) | 4 5 =9 | 4 5 =18 |", Sheet(1));
            Assert.Equal("[FFFFFF]#2 : Bea[-]" + System.Environment.NewLine + "90 Points", Text("LabelPlayer2"));
            Assert.False(Shown("ShareFacebook"));
            Assert.Equal(new[] { 300, 90 }, HighScoreManager._instance.GetHighScore().Select(s => s.score));
            // Unlike the one-player game, a two-player game leaves the cumulated score at 0 and
            // shows no share button.
            Assert.Equal(0, Common.getCumulatedScore());
        }

        [Fact]
        public void The_second_ball_faces_only_the_standing_pins_and_a_new_frame_a_full_rack()
        {
            Game("Alex");
            Throw(1, 2, 3);
            // Pins 1 to 3 fell, so the second ball faces pins 4 to 10.
            Assert.Equal(new[] { 4, 5, 6, 7, 8, 9, 10 }, StandingPins());
            Throw(4);
            Assert.Equal(AllPins, StandingPins());
        }

        [Theory]
        [InlineData(new[] { 10, 10 }, 10, "X X - =-")]
        [InlineData(new[] { 3, 7 }, 10, "3 / - =-")]
        [InlineData(new[] { 10, 4 }, 6, "X 4 - =-")]
        public void The_tenth_frame_racks_the_third_ball_as_the_rules_say(int[] first, int pinsForThird, string cells)
        {
            Game("Alex");
            for (int frame = 0; frame < 9; frame++) Throw(AllPins);
            foreach (int pins in first) Throw(pins);
            // After a strike or a spare the rack is refilled to 10; after X then 4, only the 6
            // pins left standing remain.
            Assert.Equal(pinsForThird, StandingPins().Count());
            Assert.Contains("| " + cells + " |", Sheet(0));
        }

        [Theory]
        [InlineData(new[] { 10, 0 }, "X 0 - =")]
        [InlineData(new[] { 3, 7, 3 }, "3 / 3 =")]
        [InlineData(new[] { 10, 10, 0 }, "X X 0 =")]
        [InlineData(new[] { 10, 3, 7 }, "X 3 / =")]
        [InlineData(new[] { 10, 10, 10 }, "X X X =")]
        public void The_tenth_frame_shows_a_spare_only_for_a_ball_that_clears_a_rack_the_ball_before_began(int[] tenth, string cells)
        {
            Game("Alex");
            for (int frame = 0; frame < 9; frame++) Throw(AllPins);
            foreach (int pins in tenth) Throw(pins);
            // A third ball shows '/' only when it clears a rack that the second ball began, as in
            // X 3 /; after X X, a 0 stays 0.
            Assert.Contains("| " + cells, Sheet(0));
        }

        [Fact]
        public void The_game_over_screen_offers_rating_from_the_fourth_game_and_asks_every_fifth()
        {
            Game("Alex");
            // Three earlier games plus this one make four finished games, and at that point the
            // rate button appears without the ask popup.
            for (int game = 0; game < 3; game++) Common.addGameFinishedCount();
            for (int ball = 0; ball < 12; ball++) Throw(AllPins);
            Assert.True(Shown("RateTheGame"));
            Assert.Empty(Calls("up/Zalrivia.showAsk4Rate"));
            Do("click RateTheGame");
            Assert.Single(Calls("up/Core.showGooglePlayGamePage"));

            // The retried game is the fifth, and finishing it calls the ask-to-rate popup once.
            Do("click Retry", "wait 2", "click CloseTuto", "wait 1");
            for (int ball = 0; ball < 12; ball++) Throw(AllPins);
            Assert.Single(Calls("up/Zalrivia.showAsk4Rate"));
        }

        [Fact]
        public void A_finished_one_player_game_posts_the_cumulated_score_to_facebook_when_connected()
        {
            Game("Alex");
            FB.GraphDataFile = System.IO.Path.Combine(System.AppContext.BaseDirectory, "graph.json");
            // Logs in through the pause menu's Facebook options and then returns to the game.
            Do("click Pause", "click FacebookOptions", "click FacebookLogin", "click CloseMessage", "click FacebookBack", "click Resume");
            for (int ball = 0; ball < 12; ball++) Throw(AllPins);
            // A perfect one-player game posts its cumulated score, which is 300.
            Assert.Contains("API POST me/scores score=300", FB.Requests);
        }

        [Fact]
        public void A_usage_ping_goes_out_every_minute_while_the_game_runs()
        {
            Game("Alex");
            // 125 s covers the one-minute marks at 60 s and 120 s, so two pings are tracked.
            Do("wait 125");
            Assert.Equal(2, Tracked().Count(page => page == "Game/ping"));
        }
    }
}
