/*
 * Sends page names to two static methods of the Java class up/Analytics and returns the boolean
 * each reports. Both wrappers create one Java string, make the call, and delete the string and
 * class references before returning.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Analytics
	{
        public static bool track(string page)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Analytics");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "track", 
                                                      "(Ljava/lang/String;)Z");
            jvalue[] args = new jvalue[1];            
            args[0].l = AndroidJNI.NewStringUTF(page);                                             
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }
        
        /// <summary>
        /// Same as track except for the Java method called. The bool result is read before the
        /// local references are deleted, and it stays valid afterwards because it is a plain value.
        /// </summary>
        public static bool trackAndDispatch(string page)
        {
            AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Analytics");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "trackAndDispatch", 
                                                      "(Ljava/lang/String;)Z");
            jvalue[] args = new jvalue[1];            
            args[0].l = AndroidJNI.NewStringUTF(page);                                             
            bool result = AndroidJNI.CallStaticBooleanMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }
	}
}
