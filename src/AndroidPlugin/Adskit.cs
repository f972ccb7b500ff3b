/*
 * Bridges a Unity game to static methods of the Java class up/Adskit through raw JNI. It covers ad
 * views addressed by an integer index and interstitial ads. Each wrapper follows the same
 * sequence: attach the current thread, look up the class, resolve the static method by name and
 * JNI signature, pack arguments into a jvalue array in signature order, call it, then delete the
 * local references it made. Enums cross as their int values, so their numbers are what Java
 * receives. No state is kept in C#, and every call repeats the class and method lookup.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
    public static class Adskit
    {
        /// <summary>
        /// Sent as the second int of addAdView, so Java gets the numbers 0 to 3 rather than the
        /// names. Renumbering a member changes what is requested.
        /// </summary>
        public enum AdProvider
        {
            NONE = 0,
            DEBUG = 1,
            ADMOBMEDIATION = 2,
            MOPUB = 3
        }

        /// <summary>
        /// Sizes start at 1 and no member has value 0, so default(AdType) casts to 0, which matches
        /// no member.
        /// </summary>
        public enum AdType
        {
            BANNER = 1,
            SQUARE = 2,
            LEADERBOARD = 3,
            LARGEBANNER = 4,
            SMARTBANNER = 5
        }

        /// <summary>
        /// Each position is a separate bit (1, 2, 4 up to 64), so values can be OR-ed. For example,
        /// AdPos.TOP | AdPos.LEFT is 2 | 1 = 3, and that single int is what addAdView and moveAds
        /// pass along.
        /// </summary>
        public enum AdPos
        {
            LEFT = 1,
            TOP = 2,
            RIGHT = 4,
            BOTTOM = 8,
            CENTER_VERTICAL = 16,
            CENTER_HORIZONTAL = 32,
            CENTER = 64
        }


        /// <summary>
        /// Resolves the Java overload with three int parameters, so the args array must keep four
        /// entries in the order string, provider, type, align.
        /// </summary>
        public static void addAdView(string pID, AdProvider pProvider, AdType pType, AdPos pAlign)
        {
            // The calling thread is attached to the Java VM first because JNI calls need an
            // attached thread. Per JNI, attaching an already attached thread does nothing.
            AndroidJNI.AttachCurrentThread();
            // FindClass returns a local reference, which is deleted at the end so repeated calls
            // don't fill the thread's local reference table. The method ID is not a reference and
            // needs no deletion.
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "addAdView",
                                                      "(Ljava/lang/String;III)V");
            jvalue[] args = new jvalue[4];
            // The Java string is created as a local reference, deleted with the class after the call.
            args[0].l = AndroidJNI.NewStringUTF(pID);
            args[1].i = (int)pProvider;
            args[2].i = (int)pType;
            args[3].i = (int)pAlign;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// Places the view by the two ints pX and pY instead of an AdPos. Its descriptor has four
        /// ints, which is how JNI picks this Java overload over the three-int one.
        /// </summary>
        public static void addAdView(string pID, AdProvider pProvider, AdType pType, int pX, int pY)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "addAdView",
                                                      "(Ljava/lang/String;IIII)V");
            jvalue[] args = new jvalue[5];
            args[0].l = AndroidJNI.NewStringUTF(pID);
            args[1].i = (int)pProvider;
            args[2].i = (int)pType;
            args[3].i = pX;
            args[4].i = pY;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }  

        /// <summary>
        /// Joins the keywords with commas into one Java string: {"games", "puzzle"} becomes
        /// "games,puzzle", and an empty array becomes an empty string. A null array makes
        /// string.Join throw, so Java is not called. A keyword that contains a comma reads as two
        /// after joining. setInterstitialKeywords below does the same for interstitials.
        /// </summary>
        public static void setKeywords(int index, string[] keywords)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "setKeywords",
                                                      "(ILjava/lang/String;)V");
            jvalue[] args = new jvalue[2];
            args[0].i = index;
            args[1].l = AndroidJNI.NewStringUTF(string.Join(",", keywords));                
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            // Only args[1] holds a reference; args[0] is a plain int and must not go to
            // DeleteLocalRef.
            AndroidJNI.DeleteLocalRef(args[1].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

        public static void setInterstitialKeywords(int index, string[] keywords)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName,
                                                      "setInterstitialKeywords",
                                                      "(ILjava/lang/String;)V");
            jvalue[] args = new jvalue[2];
            args[0].i = index;
            args[1].l = AndroidJNI.NewStringUTF(string.Join(",", keywords));                
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[1].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }
        
        /// <summary>
        /// showAds, hideAds and requeryAds each pass one index and create no Java object for it, so
        /// only the class reference is released.
        /// </summary>
        public static void showAds(int index)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "showAds", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = index;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }
        
        public static void hideAds(int index)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "hideAds", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = index;                                           
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }
        
        /// <summary>
        /// A combined position such as BOTTOM | CENTER_HORIZONTAL arrives in Java as 8 + 32 = 40.
        /// </summary>
        public static void moveAds(int index, AdPos align)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "moveAds", 
                                                      "(II)V");
            jvalue[] args = new jvalue[2];
            args[0].i = index;
            args[1].i = (int)align;                                           
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }
        
        public static void requeryAds(int index)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "requeryAds", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = index;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        } 
        
        /// <summary>
        /// Returns nothing, so preloadInterstitialAd and showInterstitialAd take an int index
        /// rather than this ID.
        /// </summary>
        public static void addInterstitialAd(string adUnitId)
        {
        	AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "addInterstitialAd", 
                                                      "(Ljava/lang/String;)V");
            jvalue[] args = new jvalue[1];
            args[0].l = AndroidJNI.NewStringUTF(adUnitId);
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
        }

        /// <summary>
        /// Preloading and showing are two separate calls, each given the same index.
        /// </summary>
        public static void preloadInterstitialAd(int index)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "preloadInterstitialAd", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = index;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }
        
        public static void showInterstitialAd(int index)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Adskit");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "showInterstitialAd", 
                                                      "(I)V");
            jvalue[] args = new jvalue[1];
            args[0].i = index;
            AndroidJNI.CallStaticVoidMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
        }               
    }
}
