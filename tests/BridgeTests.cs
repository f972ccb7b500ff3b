/*
 * Checks the Android bridge classes against the device calls they record. Each row runs one bridge
 * method and expects exactly one device call with a given class.method key, JNI signature and
 * decoded arguments. The device's prepared answer must come back as the method's return value.
 * Other tests check that the local references made during calls are deleted, and that initializing
 * twice keeps a single event handler object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AndroidPlugin;
using UnityEngine;
using Xunit;
using static Tests.Play;

namespace Tests
{
    public class BridgeTests
    {
        // Each row: the call, then the device's class.method, JNI signature, arguments as decoded,
        // what the device answers and what the call returns.
        public static IEnumerable<object[]> Rows()
        {
            // The parameters take the call first for readability, but the array follows the
            // theory's parameter order: key, signature, call, args, answer, returned.
            object[] Row(Func<object> call, string key, string signature, object[] args, string answer = null, object returned = null)
            {
                return new object[] { key, signature, call, args, answer, returned };
            }
            // Wraps a void call so that every row holds a Func<object>; it returns null, which
            // matches the default expected return.
            Func<object> Void(Action action) { return () => { action(); return null; }; }

            // The position flags are ORed into one int, which is decoded here as 40.
            yield return Row(Void(() => Adskit.addAdView("unit", Adskit.AdProvider.ADMOBMEDIATION, Adskit.AdType.BANNER, Adskit.AdPos.BOTTOM | Adskit.AdPos.CENTER_HORIZONTAL)),
                "up/Adskit.addAdView", "(Ljava/lang/String;III)V", new object[] { "unit", 2, 1, 40 });
            yield return Row(Void(() => Adskit.addAdView("unit", Adskit.AdProvider.MOPUB, Adskit.AdType.SQUARE, 10, 20)),
                "up/Adskit.addAdView", "(Ljava/lang/String;IIII)V", new object[] { "unit", 3, 2, 10, 20 });
            // The keyword array crosses as one comma-joined string.
            yield return Row(Void(() => Adskit.setKeywords(1, new[] { "bowling", "sport" })),
                "up/Adskit.setKeywords", "(ILjava/lang/String;)V", new object[] { 1, "bowling,sport" });
            yield return Row(Void(() => Alerts.add(1234567890123L, "Bowling", "Come back", "notif")),
                "up/Core.addAlert", "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", new object[] { 1234567890123L, "Bowling", "Come back", "notif" });
            yield return Row(() => Analytics.trackAndDispatch("home/start"),
                "up/Analytics.trackAndDispatch", "(Ljava/lang/String;)Z", new object[] { "home/start" }, "true", true);
            yield return Row(() => Core.getLanguage(), "up/Core.getLanguage", "()Ljava/lang/String;", new object[0], "fr", "fr");
            // The argument 3f goes out as it is, and the answer "7.5" comes back parsed to a
            // float.
            yield return Row(() => Core.dpi(3f), "up/Core.getDPI", "(F)F", new object[] { 3f }, "7.5", 7.5f);
            yield return Row(() => Core.getAppVersionCode(), "up/Core.getAppVersionCode", "()I", new object[0], "42", 42);
            yield return Row(() => Core.kryp("secret"), "up/Core.kryp", "(Ljava/lang/String;)Ljava/lang/String;", new object[] { "secret" }, "c2VjcmV0", "c2VjcmV0");
            // makeTexture returns bytes; decoding them as UTF-8 lets the row compare them with the
            // text answer.
            yield return Row(() => Encoding.UTF8.GetString(AndroidPlugin.Font.makeTexture("Strike!", 24f, 0xFFFFFF, 2)),
                "up/Font.makeTexture", "(Ljava/lang/String;FII)[B", new object[] { "Strike!", 24f, 0xFFFFFF, 2 }, "RGBA", "RGBA");
            yield return Row(Void(() => GameServices.Leaderboards.submitScore("board", 187L)),
                "up/GameServices.leaderboards_submitScore", "(Ljava/lang/String;J)V", new object[] { "board", 187L });
            // A string array arrives decoded as an object array of its elements.
            yield return Row(Void(() => GameServices.Events.loadByIds(true, new[] { "strike", "spare" })),
                "up/GameServices.events_loadByIds", "(Z[Ljava/lang/String;)V", new object[] { true, new object[] { "strike", "spare" } });
            yield return Row(Void(() => GameServices.Snapshots.select("Saves", true, false)),
                "up/GameServices.snapshots_select", "(Ljava/lang/String;ZZ)V", new object[] { "Saves", true, false });
            yield return Row(Void(() => GameServices.AppState.updateImmediate(3, new byte[] { 1, 2 })),
                "up/GameServices.appState_migration_updateImmediate", "(I[B)V", new object[] { 3, new byte[] { 1, 2 } });
            // The gift type crosses as the int 1, and the null byte arrays stay null.
            yield return Row(Void(() => GameServices.Requests.showSend(GameServices.Requests.Type.TYPE_GIFT, null, 7, null, "A life")),
                "up/GameServices.requests_showSend", "(I[BI[BLjava/lang/String;)V", new object[] { 1, null, 7, null, "A life" });
            yield return Row(Void(() => Inapp.addFakeItem("android.test.purchased", "0.99")),
                "up/Inapp.addFakeItem", "(Ljava/lang/String;Ljava/lang/String;)V", new object[] { "android.test.purchased", "0.99" });
            yield return Row(Void(() => Zalrivia.logAppOfDayClick("42")),
                "up/Zalrivia.logAppOfDayClick", "(Ljava/lang/String;)V", new object[] { "42" });
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void A_bridge_call_reaches_the_device_with_its_signature_and_arguments_and_returns_its_answer(
            string key, string signature, Func<object> call, object[] args, string answer, object returned)
        {
            Launch();
            // Only rows that have an answer prime the device under their key.
            if (answer != null) AndroidJNI.answers[key] = answer;
            int seen = AndroidJNI.calls.Count;
            object result = call();
            // Skips the calls made by the launch; Single fails unless the bridge call made exactly
            // one device call.
            DeviceCall made = AndroidJNI.calls.Skip(seen).Single();
            Assert.Equal((key, signature), (made.Key, made.Signature));
            Assert.Equal(args, made.Args);
            Assert.Equal(returned, result);
        }

        [Fact]
        public void Bridge_calls_delete_the_local_references_they_make()
        {
            Launch();
            // Counts the references still live after the launch; each call below must delete every
            // reference it creates, so the count stays unchanged.
            int live = AndroidJNI.localRefs.Count;
            Adskit.addAdView("unit", Adskit.AdProvider.ADMOBMEDIATION, Adskit.AdType.BANNER, Adskit.AdPos.BOTTOM);
            Adskit.hideAds(0);
            Core.dpi(3f);
            AndroidPlugin.Font.makeTexture("Strike!", 24f, 0xFFFFFF, 2);
            AndroidPlugin.Font.getLastTextureWidth();
            Assert.Equal(live, AndroidJNI.localRefs.Count);
        }

        [Fact]
        public void Initialize_keeps_the_handler_and_creates_the_event_handler_object_once()
        {
            Launch();
            EventHandler handler = (sender, e) => { };
            // Calling Initialize a second time must not add a second handler object.
            Core.Initialize(handler);
            Core.Initialize(handler);
            Assert.Single(EngineHost.Roots, root => root.name == "AndroidEventHandler");
            Assert.NotNull(GameObject.Find("AndroidEventHandler").GetComponent<PrivateHandler>());
            Assert.Same(handler, PrivateHandler.handler);
            // Each Initialize still asks the device for its debug flag, which gives two calls.
            Assert.Equal(2, Calls("up/Core.getDebug").Count);
        }
    }
}
