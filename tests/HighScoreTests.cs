/*
 * Saves scores through HighScoreManager and checks the stored table after a relaunch with data
 * kept. Scores come back best first, at most twenty of them, ties in save order, each stamped with
 * today's date.
 */
using System.Linq;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class HighScoreTests
    {
        [Fact]
        public void Only_the_best_twenty_scores_are_kept_best_first_across_launches()
        {
            Launch();
            int[] scores = { 120, 45, 300, 87, 12, 199, 150, 64, 230, 101, 9, 178, 143, 96, 260, 33, 71, 188, 210, 55, 130, 25, 167, 90, 240 };
            foreach (int score in scores) HighScoreManager._instance.SaveHighScore("P" + score, score);
            // Of these 25 scores, the five lowest (9, 12, 25, 33 and 45) are dropped.
            int[] best = scores.OrderByDescending(s => s).Take(20).ToArray();

            Launch(keepData: true);
            var kept = HighScoreManager._instance.GetHighScore();
            Assert.Equal(best, kept.Select(s => s.score));
            Assert.Equal(best.Select(s => "P" + s), kept.Select(s => s.name));
            Assert.All(kept, s => Assert.Equal(System.DateTime.Now.ToString("yyyy-MM-dd"), s.date));
        }

        [Fact]
        public void A_tied_score_goes_after_the_older_one()
        {
            Launch();
            HighScoreManager._instance.SaveHighScore("Older", 150);
            // Equal scores keep save order, so the older one ranks ahead.
            HighScoreManager._instance.SaveHighScore("Newer", 150);
            HighScoreManager._instance.SaveHighScore("Best", 200);
            Assert.Equal(new[] { "Best", "Older", "Newer" }, HighScoreManager._instance.GetHighScore().Select(s => s.name));
        }
    }
}
