/*
 * Drives the app-of-the-day component through host commands. Each test reaches the home screen,
 * feeds the component the device's answer message and advances time. It then checks device calls,
 * the loaded texture, opened links and files in the data folder. Answers are split on § into four
 * parts: a first field, the icon path, an id and a link. A NOAPPOFDAY answer makes the component
 * ask again after a second, and after twenty unanswered tries it picks from a cached or bundled
 * list instead.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class AppOfTheDayTests
    {
        /// <summary>
        /// Looks the component up on each call, so a test reads the instance of the current launch.
        /// </summary>
        static AppOfTheDay App() { return GameObject.Find("AppOfTheDay").GetComponent<AppOfTheDay>(); }

        /// <summary>
        /// Wraps a payload in the host command that delivers a device message to the AppOfTheDay
        /// object's AppOfTheDayReady handler.
        /// </summary>
        static string Answer(string message) { return "message AppOfTheDay AppOfTheDayReady " + message; }

        // A real icon file in the launch's data folder.
        static string Icon()
        {
            // The file only has to exist and be readable, because the component takes the path
            // from the message.
            string path = Path.Combine(DataPath, "icon.png");
            File.WriteAllBytes(path, new byte[] { 137, 80, 78, 71 });
            return path;
        }

        // Unanswered tries from the host: the device says NOAPPOFDAY, a second goes by.
        static void Unanswered(int tries)
        {
            // Each round sends NOAPPOFDAY and then waits 1.1 s, just past the one-second re-ask
            // delay, so every round produces one more request.
            for (int i = 0; i < tries; i++) Do(Answer("NOAPPOFDAY"), "wait 1.1");
        }

        [Fact]
        public void Each_NOAPPOFDAY_makes_it_ask_the_device_again_one_second_later()
        {
            Home();
            // Counts the requests made so far, including the first one sent on reaching home.
            int asked = Calls("up/Zalrivia.sendAppOfTheDay").Count;
            // At 0.9 s the re-ask is not due yet; 0.2 s more crosses the one-second mark.
            Do(Answer("NOAPPOFDAY"), "wait 0.9");
            Assert.Equal(asked, Calls("up/Zalrivia.sendAppOfTheDay").Count);
            Do("wait 0.2");
            Assert.Equal(asked + 1, Calls("up/Zalrivia.sendAppOfTheDay").Count);
        }

        [Fact]
        public void An_answer_loads_its_icon_notifies_the_target_and_a_click_logs_the_id_and_opens_the_link()
        {
            Home();
            string icon = Icon();
            int notified = Calls("up/Core.IsAmazon").Count;
            // The four §-separated parts are an unused first field, the icon path, id 42 and the
            // link; 0.1 s lets the icon read finish.
            Do(Answer("x§" + icon + "§42§https://store.example/app42"), "wait 0.1");
            // The texture is named after the URL it was loaded from, which here is the icon path.
            Assert.Equal(icon, App().spriteButton.mainTexture.name);
            Assert.Equal(notified + 1, Calls("up/Core.IsAmazon").Count);

            Do("click AppOfTheDay");
            Assert.Equal(new object[] { "42" }, Calls("up/Zalrivia.logAppOfDayClick").Single().Args);
            Assert.Equal(new[] { "https://store.example/app42" }, Application.openedUrls);
        }

        [Fact]
        public void An_icon_that_cannot_be_loaded_hides_the_app_of_the_day()
        {
            Home();
            // The icon file is absent, so the load ends in an error and the component hides
            // itself.
            Do(Answer("x§" + Path.Combine(DataPath, "missing.png") + "§42§https://store.example/app42"), "wait 0.1");
            Assert.False(Shown("AppOfTheDay"));
        }

        [Theory]
        [InlineData("")]
        [InlineData("null")]
        public void A_click_opens_nothing_when_the_link_is_empty_or_null(string link)
        {
            Home();
            // The literal text "null" counts as no link, just like the empty string.
            Do(Answer("x§" + Icon() + "§42§" + link), "wait 0.1", "click AppOfTheDay");
            Assert.Empty(Calls("up/Zalrivia.logAppOfDayClick"));
            Assert.Empty(Application.openedUrls);
        }

        [Fact]
        public void Only_a_message_of_exactly_four_parts_is_taken()
        {
            Home();
            string icon = Icon();
            foreach (string message in new[] { "x§" + icon + "§42", "x§" + icon + "§42§https://store.example/app42§extra" })
            {
                // Three parts and five parts are both dropped quietly: no error in the output, no
                // texture and nothing opened.
                string printed = Output(Answer(message), "wait 0.1", "click AppOfTheDay");
                Assert.DoesNotContain("[error]", printed);
                Assert.Null(App().spriteButton.mainTexture);
                Assert.Empty(Application.openedUrls);
            }
        }

        [Fact]
        public void After_twenty_unanswered_tries_it_falls_back_to_the_bundled_list_when_no_valid_list_is_cached()
        {
            Home();
            string cache = Path.Combine(DataPath, "appofdayios");
            File.WriteAllText(cache, "com.cached.one;One;1;http://cached.example/one.png;5\n");
            AppOfTheDay app = App();
            // The first request plus nineteen re-asks make twenty, and no pick is made yet.
            Unanswered(19);
            Assert.Null(app.currentAppOfDayIos);
            Assert.Equal(20, Calls("up/Zalrivia.sendAppOfTheDay").Count);

            // The twentieth unanswered try sends no further request and picks from the bundled
            // list; the one-row cache is removed rather than used.
            Unanswered(1);
            Assert.Equal(20, Calls("up/Zalrivia.sendAppOfTheDay").Count);
            Assert.StartsWith("com.studio.example.", app.currentAppOfDayIos.PackageName);
            Assert.False(File.Exists(cache));
            // With an entry already picked, starting a game skips the player-names screen.
            Do("click Play", "click Player1", "type InputPlayer1 Alex", "click StartGame", "wait 1");
            Assert.False(Shown("UIRootSetPlayerNames"));
        }

        [Fact]
        public void The_pick_from_the_cached_list_follows_the_weights_and_skips_rows_of_another_shape()
        {
            Home();
            // One weighted row among eighteen of weight 0, and two rows of another shape (the
            // six-field one would win nearly every pick if it were taken).
            var rows = Enumerable.Range(1, 18).Select(i => "com.cached.zero" + i + ";Zero;" + i + ";http://cached.example/zero.png;0").ToList();
            // The insert positions give a final file of 21 rows: 18 zero-weight rows, the weighted
            // one and two rows of another shape.
            rows.Insert(9, "com.cached.weighted;Weighted;100;http://cached.example/weighted.png;5");
            rows.Insert(3, "com.cached.bad;Bad;101;http://cached.example/bad.png;100;extra");
            rows.Insert(12, "com.cached.short;Short;102");
            File.WriteAllText(Path.Combine(DataPath, "appofdayios"), string.Join("\n", rows) + "\n");
            AppOfTheDay app = App();
            Unanswered(20);
            // 21 rows minus the six-field and three-field ones leave 19 entries; with every other
            // entry at weight 0, only the weighted row can be picked.
            Assert.Equal(19, app.lstIOS.Count);
            Assert.DoesNotContain(app.lstIOS, i => i.PackageName == "com.cached.bad" || i.PackageName == "com.cached.short");
            Assert.Equal("com.cached.weighted", app.currentAppOfDayIos.PackageName);
        }
    }
}
