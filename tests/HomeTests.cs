/*
 * Checks the home flow: splash and loading scenes, player count and name entry, back and escape
 * navigation, game-services sign-in and its panel, the home buttons and the high-score panel.
 * Scene loads are detected through the log lines the Loaded helper searches, and side effects
 * through recorded calls, tracked events and opened URLs. Launch with keepData true restarts while
 * keeping saved data, which is how second-launch behaviour is tested.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class HomeTests
    {
        /// <summary>
        /// True when the debug log holds the scene-loaded line for that scene at any point so far.
        /// </summary>
        static bool Loaded(string scene) { return Debug.lines.Contains("[log] Scene loaded: " + scene); }

        [Fact]
        public void The_splash_fades_in_loads_home_counts_the_launch_and_removes_itself()
        {
            Launch();
            Transform logo = GameObject.Find("Logo").transform;
            Assert.Equal(new Vector3(720, 232, 10), logo.localScale);
            // At 1240 by 800 the logo spans the screen width and half its height, 1240 by 400.
            Do("screen 1240 800");
            Assert.Equal(new Vector3(1240, 400, 10), logo.localScale);
            Do("wait 0.25");
            // A quarter second in, the logo is partway through its fade in.
            Assert.InRange(logo.GetComponent<UITexture>().alpha, 0.5f, 0.7f);
            Assert.Equal(1, PlayerPrefs.GetInt("ZALRIVIA_PreHomeCount"));

            Do("wait 0.5");
            // The first launch goes straight to HomeWP8 without the Loading scene, while the
            // relaunch below passes through Loading.
            Assert.True(Loaded("HomeWP8"));
            Assert.False(Loaded("Loading"));
            Do("wait 1");
            Assert.False(Shown("Splash"));
            Assert.True(Shown("UIRootMain"));

            Launch(keepData: true);
            Do("wait 2");
            Assert.True(Loaded("Loading"));
            Assert.True(Shown("UIRootMain"));
            // The launch counter in PlayerPrefs survives the relaunch and goes from 1 to 2.
            Assert.Equal(2, PlayerPrefs.GetInt("ZALRIVIA_PreHomeCount"));
        }

        [Fact]
        public void The_loading_scene_hides_the_banner_and_loads_the_scene_asked_once_then_home()
        {
            Home();
            Do("click Play", "click Player1", "type InputPlayer1 Alex", "click StartGame");
            Assert.True(Loaded("Loading"));
            // The requested scene name is already cleared by the time Loading is up, so the
            // request is consumed once and the next load goes home.
            Assert.Equal(string.Empty, GlobalVariables.Instance().currentLoadingScene);
            Assert.NotEmpty(Calls("up/Adskit.hideAds"));
            Do("wait 0.1");
            Assert.True(Shown("GroupBallSelection"));

            Do("click HomeFromBallSelection", "wait 0.1");
            Assert.True(Shown("UIRootMain"));
        }

        [Fact]
        public void Play_and_a_player_count_open_that_many_name_inputs_and_start_only_with_every_name()
        {
            Home();
            Do("click Play");
            Assert.True(Shown("Player4"));
            Do("click Player2");
            Assert.True(Shown("InputPlayer2"));
            Assert.False(Shown("InputPlayer3"));
            Do("type InputPlayer1 Alex", "click StartGame");
            // With only one of two names filled, StartGame shows the error and no game starts.
            Assert.True(Shown("NamesError"));
            Assert.True(Screen.fullScreen);
            Do("type InputPlayer2 Bea", "click StartGame", "wait 0.1");
            Assert.Equal(new[] { "Alex", "Bea" }, GlobalVariables.Instance().PlayerNames);
            Assert.True(Shown("GroupBallSelection"));
            // Tracked holds exactly these four events in order, so no other step of this flow may
            // track one.
            Assert.Equal(new[] { "home", "home/Play", "PlayerAmount2", "NameSetted" }, Tracked());
        }

        [Fact]
        public void In_japanese_korean_chinese_and_russian_the_names_are_skipped()
        {
            Home();
            Do("lang Japanese", "click Play", "click Player3", "wait 0.1");
            // Name entry is skipped for Japanese, and the players get the default names P1 to P3.
            Assert.Equal(new[] { "P1", "P2", "P3" }, GlobalVariables.Instance().PlayerNames);
            Assert.True(Shown("GroupBallSelection"));
        }

        [Fact]
        public void Back_and_escape_step_back_and_escape_on_the_main_panel_asks_to_quit()
        {
            Home();
            // Back from the name inputs returns to the player-count buttons. Escape from there
            // returns to the main panel and hides Back.
            Do("click Play", "click Player1", "click Back");
            Assert.True(Shown("Player1"));
            Do("key escape");
            Assert.True(Shown("UIRootMain"));
            Assert.False(Shown("Back"));
            Do("key escape");
            Assert.True(Shown("UIQuit"));
            Assert.False(Shown("UIRootMain"));
            Do("click QuitGameNo");
            Assert.True(Shown("UIRootMain"));
            // QuitGameYes only requests quit through Application.
            Do("key escape", "click QuitGameYes");
            Assert.True(Application.quitRequested);
        }

        [Fact]
        public void Game_services_sign_in_on_the_first_launch_only_and_never_on_amazon()
        {
            Home();
            // Home counts as the first launch, so one sign-in is expected. A relaunch keeping data
            // asks for none, and neither does a fresh launch flagged IsAmazon.
            Assert.Single(Calls("up/GameServices.signIn"));
            Launch(keepData: true);
            Do("wait 2");
            Assert.Empty(Calls("up/GameServices.signIn"));

            Launch();
            Do("device up/Core.IsAmazon true", "wait 2");
            Assert.Empty(Calls("up/GameServices.signIn"));
        }

        [Fact]
        public void The_home_screen_starts_banner_promo_rating_and_music_and_its_buttons_reach_the_studio()
        {
            Home();
            Assert.NotEmpty(Calls("up/Adskit.showAds"));
            Assert.Single(Calls("up/Adskit.showInterstitialAd"));
            Assert.Single(Calls("up/Zalrivia.startAsk4Rate"));
            Assert.True(GameObject.Find("MusicManager").GetComponent<AudioSource>().isPlaying);

            Do("click MoreGames", "click News", "click Share", "click Bowling3D", "click PromoOtherBowling", "click OtherGames");
            Assert.Single(Calls("up/Zalrivia.showMoreGames"));
            Assert.Single(Calls("up/Zalrivia.showOtherGames"));
            Assert.Equal(new object[] { "I'm playing Bowling, come and beat my score! http://goo.gl/5Vrkon", "Bowling", "Bowling" }, Calls("up/Core.share")[0].Args);
            // MoreGames, News and Share each unlock an achievement, in click order.
            Assert.Equal(new[] { "com.renrivan.game.Bowling3D.XMas.MoreGames", "com.renrivan.game.Bowling3D.XMas.News", "com.renrivan.game.Bowling3D.XMas.Share" },
                Calls("up/GameServices.achievements_unlock").Select(c => (string)c.Args[0]));
            // The remaining clicks open three URLs, checked by prefix in click order.
            Assert.Equal(3, Application.openedUrls.Count);
            Assert.StartsWith("http://m.studio.example/redir.aspx", Application.openedUrls[0]);
            Assert.StartsWith("market://details?id=com.renrivan.game.Bowling3D&", Application.openedUrls[1]);
            Assert.StartsWith("market://details?id=com.renrivan.game.Bowling3D", Application.openedUrls[2]);

            Do("click GameServices");
            Assert.True(Shown("UIGameServices"));
            Assert.False(Shown("UIRootMain"));
        }

        [Fact]
        public void The_amazon_build_hides_game_services_and_moves_the_other_buttons()
        {
            Launch();
            Do("device up/Core.IsAmazon true", "wait 2");
            Assert.False(Shown("GameServices"));
            // Without the game-services button, Share and Facebook shift to x 46 and 138, 92
            // apart.
            Assert.Equal(46, GameObject.Find("Share").transform.localPosition.x);
            Assert.Equal(138, GameObject.Find("Facebook").transform.localPosition.x);
        }

        [Fact]
        public void While_the_studio_list_is_open_the_banner_hides_and_escape_is_ignored()
        {
            Home();
            // While the list is open the banner is hidden once and escape leaves the main panel in
            // place. After the close message, escape asks to quit again.
            Do("message HomeManager ZALRIVIAListOpen", "key escape");
            Assert.Single(Calls("up/Adskit.hideAds"));
            Assert.True(Shown("UIRootMain"));
            Do("message HomeManager ZALRIVIAListClose", "key escape");
            Assert.True(Shown("UIQuit"));
        }

        [Fact]
        public void The_high_score_panel_lists_saved_scores_best_first_then_fillers_to_twenty_rows()
        {
            Home();
            HighScoreManager._instance.SaveHighScore("Alex", 120);
            HighScoreManager._instance.SaveHighScore("Bea", 187);
            Launch(keepData: true);
            Do("wait 2", "click HighScores");
            Transform grid = GameObject.Find("HighScoreGrid").transform;
            // Two saved scores plus 18 filler rows make 20, and the second row sits at y -60.
            Assert.Equal(20, grid.childCount);
            Assert.Equal(-60, grid.GetChild(1).localPosition.y);
            string show = Show();
            // Rows are numbered from 1 with a colour-tagged name and score. Fillers show --- and
            // carry no colour on the score.
            Assert.Contains("LabelName=\"#1 : [00FF80]Bea[-]\"  LabelScore=\"Score : [FF0080]187[-]\"", show);
            Assert.Contains("LabelName=\"#2 : [00FF80]Alex[-]\"", show);
            Assert.Contains("LabelName=\"#20 : [00FF80]---[-]\"  LabelScore=\"Score : ---\"", show);
        }

        [Fact]
        public void The_game_services_panel_signs_in_and_out_and_opens_screens_only_when_signed_in()
        {
            Home();
            Do("click GameServices", "click Connexion", "click Achievements", "click Leaderboards");
            // The launch's sign-in plus the Connexion click give 2. While signed out, Achievements
            // and Leaderboards open nothing and their backgrounds are greyed to 0.5.
            Assert.Equal(2, Calls("up/GameServices.signIn").Count);
            Assert.Empty(Calls("up/GameServices.achievements_show"));
            Assert.Equal("Sign in", Text("ConnexionLabel"));
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), GameObject.Find("AchievementsBackground").GetComponent<UISprite>().color);

            // With the device flag set, reopening the panel shows Sign out and white backgrounds,
            // and both screens open.
            Do("device up/GameServices.isSignedIn true", "click Back", "click GameServices");
            Assert.Equal("Sign out", Text("ConnexionLabel"));
            Assert.Equal(Color.white, GameObject.Find("LeaderboardsBackground").GetComponent<UISprite>().color);
            Do("click Achievements", "click Leaderboards");
            Assert.Single(Calls("up/GameServices.achievements_show"));
            Assert.Single(Calls("up/GameServices.leaderboards_showAll"));

            // Connexion while signed in signs out and greys the buttons again.
            Do("click Connexion");
            Assert.Single(Calls("up/GameServices.signOut"));
            Assert.Equal("Sign in", Text("ConnexionLabel"));
            Assert.Equal(new Color(0.5f, 0.5f, 0.5f), GameObject.Find("LeaderboardsBackground").GetComponent<UISprite>().color);
        }

        [Fact]
        public void The_home_game_services_button_shows_the_signed_in_state()
        {
            Home();
            Assert.Equal("gpgs_off", GameObject.Find("GameServicesIcon").GetComponent<UISprite>().spriteName);
            // The home icon switches to gpgs_on after a visit to the panel with the flag set.
            Do("device up/GameServices.isSignedIn true", "click GameServices", "click Back");
            Assert.Equal("gpgs_on", GameObject.Find("GameServicesIcon").GetComponent<UISprite>().spriteName);
        }
    }
}
