/*
 * Has Java render text into a byte array and reads the size of that result through two further
 * calls to the Java class up/Font. makeTexture sends the text, a float size and two ints, then
 * copies the returned Java byte array into a managed one. The width and height are fetched by
 * separate calls because the bytes carry no size.
 */
using UnityEngine;
using System;

namespace AndroidPlugin
{
	public static class Font
	{
        public static byte[] makeTexture(string text, float size, int color, int borders)
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Font");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "makeTexture", 
                                                      "(Ljava/lang/String;FII)[B");
            jvalue[] args = new jvalue[4];
            args[0].l = AndroidJNI.NewStringUTF(text);
            args[1].f = size;
            args[2].i = color;
            args[3].i = borders;
            // The returned array is a local reference. FromByteArray copies its contents into a
            // new managed array first, so deleting the reference afterwards does not affect bytes.
            IntPtr r = AndroidJNI.CallStaticObjectMethod(klassName, mid, args);
            byte[] bytes = AndroidJNI.FromByteArray(r);
            AndroidJNI.DeleteLocalRef(r);
            AndroidJNI.DeleteLocalRef(args[0].l);
            AndroidJNI.DeleteLocalRef(klassName);
            return bytes;
        }

        /// <summary>
        /// Takes no arguments, so it returns whatever Java reports at that moment; the call names
        /// no texture.
        /// </summary>
        public static int getLastTextureWidth()
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Font");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLastTextureWidth", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }

        public static int getLastTextureHeight()
        {
			AndroidJNI.AttachCurrentThread();
            IntPtr klassName = AndroidJNI.FindClass("up/Font");
            IntPtr mid = AndroidJNI.GetStaticMethodID(klassName, 
                                                      "getLastTextureHeight", 
                                                      "()I");
            jvalue[] args = new jvalue[0];
            int result = AndroidJNI.CallStaticIntMethod(klassName, mid, args);
            AndroidJNI.DeleteLocalRef(klassName);
            return result;
        }
	}
}
