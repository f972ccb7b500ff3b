using UnityEngine;
using System;

namespace AndroidPlugin
{
	/// <summary>
	/// JNI argument helpers for the bridge classes.
	/// </summary>
	public static class AndroidJNIUtils
	{
		/// <summary>
		/// A Java String[] ("[Ljava/lang/String;"): each element becomes a Java string, in order.
		/// </summary>
		public static IntPtr NewStringArray(string[] array)
		{
			IntPtr[] strings = new IntPtr[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				strings[i] = AndroidJNI.NewStringUTF(array[i]);
			}
			IntPtr javaArray = AndroidJNI.ToObjectArray(strings);
			// The array holds its own references to the strings.
			for (int i = 0; i < array.Length; i++)
			{
				AndroidJNI.DeleteLocalRef(strings[i]);
			}
			return javaArray;
		}
	}
}
