/*
 * Opens screens and sends simple actions through static methods of the Java class up/Zalrivia,
 * with one C# method for each Java method of the same name. Each call attaches the thread, looks
 * up the class and method at the time of the call, passes at most two strings, and then frees the
 * class reference and any strings it created.
 */
using UnityEngine;
using System;
using AndroidPlugin;

namespace AndroidPlugin
{
	/// <summary>
	/// Bridge to the Java class up/Zalrivia for the studio's own screens. Each method is a
	/// fixed-signature static call with no return value.
	/// </summary>
	public class Zalrivia
	{

		/// <summary>
		/// Sends a title and an HTML string to showAbout with signature
		/// (Ljava/lang/String;Ljava/lang/String;)V. The HTML is passed as a plain string, with no
		/// processing here.
		/// </summary>
		public static void showAbout(string title, string html)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr showAbout = AndroidJNI.GetStaticMethodID (up, "showAbout", "(" + "Ljava/lang/String;"+"Ljava/lang/String;" + ")" + "V");
			jvalue[] args = new jvalue[2];
			args[0].l = AndroidJNI.NewStringUTF(title);
			args[1].l = AndroidJNI.NewStringUTF(html);
			AndroidJNI.CallStaticVoidMethod (up, showAbout, args);
			// Both strings are freed after the call, and then the class reference.
			AndroidJNI.DeleteLocalRef (args[0].l);
			AndroidJNI.DeleteLocalRef (args[1].l);
			AndroidJNI.DeleteLocalRef (up);
		}


		/// <summary>
		/// Calls showMoreGames()V. It takes no arguments, so only the class reference needs
		/// freeing.
		/// </summary>
		public static void showMoreGames()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr showMoreGames = AndroidJNI.GetStaticMethodID (up, "showMoreGames", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, showMoreGames, args);
			AndroidJNI.DeleteLocalRef (up);
		}


		/// <summary>
		/// Follows the same no-argument pattern for showOtherGames()V.
		/// </summary>
		public static void showOtherGames()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr showOtherGames = AndroidJNI.GetStaticMethodID (up, "showOtherGames", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, showOtherGames, args);
			AndroidJNI.DeleteLocalRef (up);
		}

		/// <summary>
		/// Follows the same no-argument pattern for showNews()V.
		/// </summary>
		public static void showNews()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr showNews = AndroidJNI.GetStaticMethodID (up, "showNews", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, showNews, args);
			AndroidJNI.DeleteLocalRef (up);
		}

		/// <summary>
		/// Calls sendAppOfTheDay()V with an empty argument array.
		/// </summary>
		public static void sendAppOfTheDay()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr sendAppOfTheDay = AndroidJNI.GetStaticMethodID (up, "sendAppOfTheDay", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, sendAppOfTheDay, args);
			AndroidJNI.DeleteLocalRef (up);
		}

		/// <summary>
		/// Sends the idstr string to logAppOfDayClick and frees it after the call.
		/// </summary>
		public static void logAppOfDayClick(string idstr)
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr logAppOfDayClick = AndroidJNI.GetStaticMethodID (up, "logAppOfDayClick", "(" + "Ljava/lang/String;" + ")" + "V");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF(idstr);
			AndroidJNI.CallStaticVoidMethod (up, logAppOfDayClick, args);
			AndroidJNI.DeleteLocalRef (args[0].l);
			AndroidJNI.DeleteLocalRef (up);
		}

		/// <summary>
		/// Calls showAsk4Rate()V with no arguments.
		/// </summary>
		public static void showAsk4Rate()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr showAsk4Rate = AndroidJNI.GetStaticMethodID (up, "showAsk4Rate", "(" + ")" + "V");
			
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, showAsk4Rate, args);
			AndroidJNI.DeleteLocalRef (up);
		}

		
		/// <summary>
		/// Calls startAsk4Rate()V, which is a separate Java method from showAsk4Rate.
		/// </summary>
		public static void startAsk4Rate()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Zalrivia");
			
			IntPtr startAsk4Rate = AndroidJNI.GetStaticMethodID (up, "startAsk4Rate", "(" + ")" + "V");
			
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, startAsk4Rate, args);
			AndroidJNI.DeleteLocalRef (up);
		}

		
	}

}
