/*
 * Plays the bowling game through scripted input and checks turn order, pause and time scale, swipe
 * launching, the tutorial count, the pause menu's routes and the music's fade between home and
 * game. Time.timeScale is the observable for pausing: 0 while paused, 1 while running.
 */
using System.Linq;
using EleckTek;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class GameControlTests
    {
        [Fact]
        public void Ball_selection_gives_each_player_a_ball_and_the_game_uses_it_on_their_turn()
        {
            Home();
            Do("click Play", "click Player2", "type InputPlayer1 Alex", "type InputPlayer2 Bea", "click StartGame", "wait 0.1");
            Assert.Equal("Alex", Text("PlayerTurn"));
            // Moving to the next player without changing the ball keeps each default: red for the
            // first player and blue for the second, as the tracked events confirm.
            Do("click SelectBallNextPlayer");
            Assert.Equal("Bea", Text("PlayerTurn"));
            Do("click SelectBallDone", "wait 1");
            Assert.Contains("Player1/BallMaterial/BallRed", Tracked());
            Assert.Contains("Player2/BallMaterial/BallBlue", Tracked());
            Assert.Equal("BallRed", GameObject.Find("bowlingBall").GetComponent<Renderer>().material.name);
            Do("click CloseTuto", "wait 0.5");
            // The first player's two throws end the frame, so the turn and the ball material pass
            // to the second player.
            Throw(1);
            Throw(2);
            Assert.Equal("BallBlue", GameObject.Find("bowlingBall").GetComponent<Renderer>().material.name);
        }

        [Fact]
        public void Pause_and_escape_stop_time_resume_restarts_it_and_escape_skips_a_playing_replay()
        {
            Game("Alex");
            Do("click Pause");
            Assert.Equal(0, Time.timeScale);
            Assert.True(Shown("UIPause"));
            Assert.False(Shown("PauseRateTheGame"));
            Do("click Resume");
            Assert.Equal(1, Time.timeScale);
            Do("key escape");
            Assert.Equal(0, Time.timeScale);
            // Sending the app to the background after the second escape leaves time stopped.
            Do("key escape", "background on");
            Assert.Equal(0, Time.timeScale);
            Do("click Resume");

            // With the replay playing, escape skips it rather than pausing. Time stays at 1, the
            // two pins from the roll stay down leaving 8 of 10, and the Pause button is back.
            Do("swipe 360 200 360 900", "roll 1 2", "wait 0.2");
            Assert.True(Shown("SkipReplay"));
            Do("key escape", "wait 0.2");
            Assert.Equal(1, Time.timeScale);
            Assert.Equal(8, StandingPins().Count());
            Assert.True(Shown("Pause"));
            // SkipReplay sets the replay mode back to 0. After this frame's second throw, all ten
            // pins stand again.
            Do("swipe 360 200 360 900", "roll 3", "wait 0.2", "click SkipReplay");
            Assert.Equal(0, EZReplayManager.getCurrentMode());
            Do("wait 0.2");
            Assert.Equal(10, StandingPins().Count());
        }

        [Fact]
        public void A_swipe_launches_the_ball_only_upward_while_no_ball_rolls_and_the_game_runs()
        {
            Game("Alex");
            GestureScript gesture = GameObject.Find("CameraManager").GetComponent<GestureScript>();
            // Neither a swipe made while paused nor a downward swipe after resume launches the
            // ball.
            Do("click Pause", "swipe 360 200 360 900", "click Resume", "swipe 360 900 360 200");
            Assert.False(gesture.ballIsRolling);
            // From 300,200 to 360,900 the swipe moves 60 across and 700 up. The asserted velocity,
            // 1.2 and 14, is both deltas times 0.02.
            Do("swipe 300 200 360 900");
            Assert.True(gesture.ballIsRolling);
            Vector3 velocity = GameObject.Find("bowlingBall").GetComponent<Rigidbody>().velocity;
            Assert.Equal(1.2f, velocity.x, 3);
            Assert.Equal(14f, velocity.z, 3);
        }

        [Fact]
        public void The_tutorial_shows_in_the_first_three_games_and_pause_closes_it()
        {
            // Game counts as the first game, so the retries here start games two, three and four.
            // The tutorial shows in games two and three but not in four.
            Game("Alex");
            Do("click Pause", "click PauseRetry", "wait 0.5");
            Assert.True(Shown("UITuto"));
            // Pause on an open tutorial only closes it, leaving time running.
            Do("click Pause", "wait 0.2");
            Assert.False(Shown("UITuto"));
            Assert.Equal(1, Time.timeScale);
            Do("click Pause", "click PauseRetry", "wait 0.5");
            Assert.True(Shown("UITuto"));
            Do("click CloseTuto", "click Pause", "click PauseRetry", "wait 0.5");
            Assert.False(Shown("UITuto"));
            Assert.Equal(1, Time.timeScale);
        }

        [Fact]
        public void The_game_menus_go_home_show_other_games_facebook_options_and_the_privacy_policy()
        {
            Game("Alex");
            Do("click Pause", "click PauseOtherGames", "click FacebookOptions");
            Assert.Single(Calls("up/Zalrivia.showOtherGames"));
            Assert.True(Shown("UIFacebookOption"));
            Assert.False(Shown("UIPause"));
            Do("click PrivacyPolicy", "click FacebookBack");
            // PrivacyPolicy opens the only URL, and FacebookBack returns to the pause panel.
            Assert.Equal("http://www.game-studio.example/privacypolicy/", Application.openedUrls.Single());
            Assert.True(Shown("UIPause"));
            Do("click PauseMainMenu", "wait 0.5");
            Assert.True(Shown("UIRootMain"));
            Assert.Contains("backToMenu", Tracked());
        }

        [Fact]
        public void Music_plays_at_home_fades_out_in_a_game_and_comes_back_at_its_own_volume()
        {
            Game("Alex");
            AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
            // In a game the music is fading, so its volume sits somewhere in this range rather
            // than at the home level.
            Assert.InRange(music.volume, 0.01f, 0.5f);
            Do("click Pause", "click PauseMainMenu", "wait 1");
            Assert.True(music.isPlaying);
            Assert.Equal(0.6f, music.volume);
            // After 20 seconds in a new game the music has stopped, yet its volume is back at 0.6,
            // ready for the next home screen.
            Do("click Play", "click Player1", "type InputPlayer1 Alex", "click StartGame", "wait 0.5", "click SelectBallDone", "wait 20");
            Assert.False(music.isPlaying);
            Assert.Equal(0.6f, music.volume);
        }

        [Fact]
        public void Home_music_still_plays_after_a_retry_during_its_fade_and_a_return_to_the_menu()
        {
            Game("Alex");
            AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
            // The retry lands during the fade. Returning to the menu afterwards must still leave
            // the home music playing at full volume.
            Do("click Pause", "click PauseRetry", "wait 0.5", "click CloseTuto", "wait 0.5", "click Pause", "click PauseMainMenu", "wait 20");
            Assert.True(music.isPlaying);
            Assert.Equal(0.6f, music.volume);
        }
    }
}
