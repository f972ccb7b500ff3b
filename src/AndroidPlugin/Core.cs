using UnityEngine;
using UnityEngine.SceneManagement;
using System;

namespace AndroidPlugin
{
    public static class Core
    {
        /// <summary>
        /// Cached copy of the Java debug flag, filled only by Initialize. It stays false until
        /// then, and later Java-side changes show only if getDebug is called again.
        /// </summary>
        public static bool DEBUG = false;

        /// <summary>
        /// DEBUG and the handler are both set before the object is created. That way they are
        /// already in place when AddComponent adds PrivateHandler and Unity runs its Awake.
        /// </summary>
        public static void Initialize(EventHandler handler)
        {
            DEBUG = getDebug();
            // Assigned through the type name, so the handler is shared, and a second Initialize
            // call replaces it.
            PrivateHandler.handler = handler;
            CreateEventHandler();
        }

        /// <summary>
        /// Creates the object only when none is found by name, so later calls return the existing
        /// object instead of adding duplicates. GameObject.Find sees only active objects, so an
        /// inactive one with this name leads to a second being created.
        /// </summary>
        public static GameObject CreateEventHandler()
        {
            GameObject gameObject = GameObject.Find("AndroidEventHandler");
            if (gameObject == null)
            {
                gameObject = new GameObject("AndroidEventHandler");
                gameObject.AddComponent<PrivateHandler>();
                // Keeps the object and its component alive across scene loads; otherwise a scene
                // load would destroy it and the next call would build a fresh one.
                GameObject.DontDestroyOnLoad(gameObject);
            }
            return gameObject;
        }

        /// <summary>
        /// CallStaticStringMethod hands back a managed string, so there is no Java string reference
        /// left to delete here.
        /// </summary>
        public static string getGLExtensions()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getGLExtensions", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// This and the next four checks each call a no-argument ()Z Java method and return its
        /// answer. What each one tests is decided entirely in Java.
        /// </summary>
        public static bool IsLexibox()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "IsLexibox", "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static bool IsFunTab2()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "IsFunTab2", "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static bool IsGoogleTV()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "IsGoogleTV", "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static bool IsAmazon()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "IsAmazon", "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static bool HasFacebookApp()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, "HasFacebookApp", "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// getCountry, getLanguage, getLocale and getPackageName return Java's text unparsed; any
        /// splitting or combining is up to the caller.
        /// </summary>
        public static string getCountry()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "getCountry",
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string getLanguage()
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLanguage", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string getLocale()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLocale", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string getPackageName()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getPackageName", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string getLibVersion()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLibVersion", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// The F return type pairs with CallStaticFloatMethod. Using a different Call*Method for it
        /// would read the wrong result.
        /// </summary>
        public static float getScreenDensity()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getScreenDensity", 
                                                      "()F");
            jvalue[] args = new jvalue[0];
            float result = AndroidJNI.CallStaticFloatMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

		/// <summary>
		/// Read once by Initialize to fill DEBUG; calling it directly always makes a fresh JNI
		/// call.
		/// </summary>
		public static bool getDebug()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getDebug", 
                                                      "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// Unlike getDebug, this value is never cached, so each call asks Java again.
        /// </summary>
        public static bool getThrowError()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getThrowError", 
                                                      "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// The C# name differs from the Java method it reaches, getDPI, so searching for one name
        /// finds only one side. The argument goes in the f field to match the (F)F descriptor, and
        /// Java's float is returned unchanged.
        /// </summary>
        public static float dpi(float value)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getDPI", 
                                                      "(F)F");
            jvalue[] args = new jvalue[1];
            args[0].f = value;
            float result = AndroidJNI.CallStaticFloatMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static void SetFullScreenAsync()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "SetFullScreenAsync", 
                                                      "()V");
            jvalue[] args = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);  
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// Void with no arguments, so nothing comes back to show whether the page opened.
        /// </summary>
        public static void showGooglePlayGamePage()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "showGooglePlayGamePage", 
                                                      "()V");
            jvalue[] args = new jvalue[0];
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);          
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// The URL goes to Java exactly as given; its form is not checked in C#.
        /// </summary>
        public static void showBrowser(string url)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "showBrowser", 
                                                      "(Ljava/lang/String;)V");
            jvalue[] args = new jvalue[1];
            args[0].l = AndroidJNI.NewStringUTF(url); 
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);   
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// Three strings become three local references, and each is deleted after the call. Each
        /// NewStringUTF needs its own DeleteLocalRef, or references build up with every share.
        /// </summary>
        public static void share(string msg, string subject, string title)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "share", 
                                                      "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
            jvalue[] args = new jvalue[3];
            args[0].l = AndroidJNI.NewStringUTF(msg); 
            args[1].l = AndroidJNI.NewStringUTF(subject); 
            args[2].l = AndroidJNI.NewStringUTF(title); 
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);   
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(args[1].l);
            AndroidJNI.DeleteLocalRef(args[2].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

       

        /// <summary>
        /// The int is returned as Java gives it; no decoding happens in C#.
        /// </summary>
        public static int getLibBuildDate()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLibBuildDate", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// Not cached; each call reads the flag from Java.
        /// </summary>
        public static bool getVerbose()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getVerbose", 
                                                      "()Z");
            jvalue[] args = new jvalue[0];
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static int getAndroidSDKVersion()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getAndroidSDKVersion", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string getAppVersionName()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getAppVersionName", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static int getAppVersionCode()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getAppVersionCode", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// Nothing here stores the result, so each call asks Java again.
        /// </summary>
        public static string getUniqueID()
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getUniqueID", 
                                                      "()Ljava/lang/String;");
            jvalue[] args = new jvalue[0];
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// Returns the string Java's kryp produces for the text. dkryp below has the same shape and
        /// descriptor and differs only in the method name. The argument string is the only extra
        /// local reference.
        /// </summary>
        public static string kryp(string text)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "kryp", 
                                                      "(Ljava/lang/String;)Ljava/lang/String;");
            jvalue[] args = new jvalue[1];
            args[0].l = AndroidJNI.NewStringUTF(text);                                          
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static string dkryp(string text)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "dkryp", 
                                                      "(Ljava/lang/String;)Ljava/lang/String;");
            jvalue[] args = new jvalue[1];
            args[0].l = AndroidJNI.NewStringUTF(text);  
            string result = AndroidJNI.CallStaticStringMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// No value is cached in C#, so a read after setMarketPlace shows whatever Java now holds.
        /// </summary>
        public static int getMarketPlace()
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getMarketPlace", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        /// <summary>
        /// The int is sent unchecked; which values are valid is decided in Java.
        /// </summary>
        public static void setMarketPlace(int value)
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Core");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "setMarketPlace", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = value;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }
    }
}
