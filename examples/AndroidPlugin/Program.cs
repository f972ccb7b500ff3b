/*
 * Puts one answer per bridge method into AndroidJNI.answers, keyed as up/Class.method, then calls
 * the AndroidPlugin classes one after another and writes each result to the console. The answers
 * go in first, ahead of every call that could read them. The line after Core.Initialize looks up
 * AndroidEventHandler by name and reads its name, so it depends on that call having made an active
 * object with that name.
 */
using System;
using System.Text;
using AndroidPlugin;
using UnityEngine;

namespace AndroidPluginExample
{
    /// <summary>
    /// The library's short example: sets a few device answers, calls each bridge class once and
    /// prints each call the device stand-in records ("[device] ...") and what came back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Every value is stored as text, even for methods whose results print as a bool or a
            // number.
            AndroidJNI.answers["up/Core.IsAmazon"] = "true";
            AndroidJNI.answers["up/Core.getLanguage"] = "fr";
            AndroidJNI.answers["up/Core.getScreenDensity"] = "2.5";
            AndroidJNI.answers["up/Core.getAppVersionCode"] = "42";
            AndroidJNI.answers["up/GameServices.isSignedIn"] = "true";
            AndroidJNI.answers["up/Analytics.track"] = "true";
            AndroidJNI.answers["up/Font.makeTexture"] = "RGBA";

            Adskit.addAdView("banner-unit", Adskit.AdProvider.ADMOBMEDIATION, Adskit.AdType.BANNER, Adskit.AdPos.BOTTOM | Adskit.AdPos.CENTER_HORIZONTAL);
            Adskit.setKeywords(0, new[] { "bowling", "sport" });
            Adskit.showAds(0);
            // 86400000 ms is 24 hours, so the alert is timed one day after currentTimeMillis; the
            // L suffix keeps the sum a long.
            Alerts.add(Alerts.currentTimeMillis() + 86400000L, "Bowling", "Come back and play", "notif");
            Console.WriteLine("track came back " + Analytics.track("example/start"));
            Core.Initialize(null);
            Console.WriteLine("Initialize made " + GameObject.Find("AndroidEventHandler").name);
            Console.WriteLine("IsAmazon came back " + Core.IsAmazon());
            Console.WriteLine("getLanguage came back " + Core.getLanguage());
            Console.WriteLine("getScreenDensity came back " + Core.getScreenDensity());
            Console.WriteLine("getAppVersionCode came back " + Core.getAppVersionCode());
            Core.share("Play bowling", "Bowling", "Share with");
            // makeTexture gives a byte array, which is decoded as UTF-8 so it can be printed.
            Console.WriteLine("makeTexture came back " + Encoding.UTF8.GetString(AndroidPlugin.Font.makeTexture("Strike!", 24f, 0xFFFFFF, 2)));
            Console.WriteLine("isSignedIn came back " + GameServices.isSignedIn());
            GameServices.Leaderboards.submitScore("leaderboard-total", 187L);
            GameServices.Events.loadByIds(true, new[] { "event-strike", "event-spare" });
            Inapp.requestPurchase(Inapp.Testing.ITEM_PURCHASED);
            Zalrivia.showMoreGames();
            Console.WriteLine(AndroidJNI.calls.Count + " calls recorded");
        }
    }
}
