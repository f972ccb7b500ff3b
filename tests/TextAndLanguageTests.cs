using System.Linq;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class TextAndLanguageTests
    {
        [Fact]
        public void The_language_follows_the_system_language_and_texts_come_from_the_shipped_file_or_are_the_key()
        {
            Launch();
            var codes = new (string language, string code)[]
            {
                ("Japanese", "ja"), ("Korean", "ko"), ("Chinese", "zhcn"), ("Lithuanian", "lt"), ("Portuguese", "ptbr"),
                ("Italian", "it"), ("Czech", "cs"), ("German", "de"), ("Polish", "pl"), ("Russian", "ru"),
                ("SerboCroatian", "sr"), ("French", "fr"), ("Spanish", "en"), ("English", "en"),
            };
            foreach (var (language, code) in codes)
            {
                Do("lang " + language);
                Assert.Equal((language, code), (language, TextManager.GetLang()));
            }
            Assert.Equal("Bowling", TextManager.GetText("app_name"));
            Assert.Equal("I'm playing %1s, come and beat my score! %2s", TextManager.GetText("Share"));
            Assert.Equal("no_such_key", TextManager.GetText("no_such_key"));
            Do("lang Japanese");
            Assert.Equal("Bowling", TextManager.GetText("app_name"));
        }

        [Theory]
        [InlineData("Japanese", 0.8f)]
        [InlineData("Russian", 0.8f)]
        [InlineData("French", 1f)]
        [InlineData("English", 1f)]
        public void The_home_title_shrinks_by_the_percent_set_for_the_language(string language, float scale)
        {
            Launch();
            Do("lang " + language, "wait 2");
            Vector3 size = GameObject.Find("Title").transform.localScale;
            Assert.Equal(scale, size.x, 3);
            Assert.Equal(scale, size.y, 3);
            Assert.Equal(1f, size.z, 3);
        }

        [Fact]
        public void The_reminder_is_scheduled_a_day_ahead_at_start_and_again_when_the_app_goes_to_background()
        {
            Launch();
            AssertOneReminderSince(0);

            int seen = AndroidJNI.calls.Count;
            Do("wait 2", "background off");
            Assert.DoesNotContain(AndroidJNI.calls.Skip(seen), c => c.Key == "up/Core.addAlert");

            seen = AndroidJNI.calls.Count;
            Do("background on");
            AssertOneReminderSince(seen);
        }

        // Since that call: the earlier alerts cleared, then one alert a day ahead titled app_name.
        static void AssertOneReminderSince(int seen)
        {
            var reminder = AndroidJNI.calls.Skip(seen).Where(c => c.Key == "up/Core.clearAlerts" || c.Key == "up/Core.addAlert").ToList();
            Assert.Equal(new[] { "up/Core.clearAlerts", "up/Core.addAlert" }, reminder.Select(c => c.Key));
            object[] args = reminder[1].Args;
            Assert.InRange((long)args[0] - AndroidPlugin.Alerts.currentTimeMillis(), 86_400_000L - 60_000, 86_400_000L);
            Assert.Equal(new object[] { "Bowling", "Want to make some bowling strikes ?", "LocalNotif" }, args.Skip(1));
        }
    }
}
