/*
 * Wraps the alert calls of the Java class up/Core and supplies a millisecond clock for their time
 * argument. add sends a long and three strings, while clear and load take no arguments. Each call
 * attaches the thread, resolves the method by JNI signature and releases the local references it
 * created.
 */
using System;
using UnityEngine;

namespace AndroidPlugin
{
    public static class Alerts
    {
        public static long currentTimeMillis()
        {
            // Counts from the Unix epoch in UTC, the same base as Java's System.currentTimeMillis.
            // The cast truncates, so 1.9 ms becomes 1, and adding 60000 gives a value one minute
            // ahead.
            DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (long)(DateTime.UtcNow - unixEpoch).TotalMilliseconds;
        }

        public static void add(long time, string title, string content, string trackPage)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "addAlert",
                                                      "(JLjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            jvalue[] args = new jvalue[4];
            // The long goes in the j field to match the leading J of the descriptor; the jvalue
            // field used must always match the descriptor letter.
            args[0].j = time;
            args[1].l = AndroidJNI.NewStringUTF(title);
            args[2].l = AndroidJNI.NewStringUTF(content);
            args[3].l = AndroidJNI.NewStringUTF(trackPage);
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[1].l);
            AndroidJNI.DeleteLocalRef(args[2].l);
            AndroidJNI.DeleteLocalRef(args[3].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

        public static void clear()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "clearAlerts", "()V");
            AndroidJNI.CallStaticVoidMethod(klassName, mid, new jvalue[0] { });
            AndroidJNI.DeleteLocalRef(klassName);
        }

        public static void load()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "loadAlerts", "()V");
            AndroidJNI.CallStaticVoidMethod(klassName, mid, new jvalue[0] { });
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// Plain data holder whose four fields match add's parameters, with time as a long.
        /// </summary>
        public class Alert
        {
            public long time;
            public string title;
            public string content;
            public string trackPage;
        }
    }
}
