/*
 * Calls static methods of the Java class up/Inapp for in-app purchases, with one C# method for
 * each Java method of the same name. Each method attaches the thread, looks up the class and a
 * void static method by JNI signature, fills any string arguments with NewStringUTF, and makes the
 * call, returning nothing to C#.
 */
using System;
using UnityEngine;

namespace AndroidPlugin
{
	public static class Inapp
	{
		/// <summary>
		/// Fixed product id strings that can be passed as the itemid of requestPurchase like any
		/// other id.
		/// </summary>
		public  class Testing
		{
			public const string ITEM_PURCHASED = "android.test.purchased";
			public const string ITEM_CANCELED = "android.test.canceled";
			public const string ITEM_REFUNDED = "android.test.refunded";
			public const string ITEM_UNAVAILABLE = "android.test.item_unavailable";
		}
    
        /// <summary>
        /// Sends a product id and a price, both as Java strings, to addFakeItem; the price is sent
        /// as text, not a number.
        /// </summary>
        public static void addFakeItem(string productId, String price )
        {
            AndroidJNI.AttachCurrentThread ();
            IntPtr up = AndroidJNI.FindClass ("up/Inapp");
            IntPtr billingsupported = AndroidJNI.GetStaticMethodID (up, "addFakeItem", "(" + "Ljava/lang/String;"+"Ljava/lang/String;"  + ")" + "V");
            jvalue[] args = new jvalue[2];
            args[0].l = AndroidJNI.NewStringUTF( productId );
            args[1].l = AndroidJNI.NewStringUTF( price );
            AndroidJNI.CallStaticVoidMethod (up, billingsupported, args);
        }

		/// <summary>
		/// Calls requestBillingSupported()V; the answer is not returned here.
		/// </summary>
		public static void requestBillingSupported ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Inapp");
			IntPtr billingsupported = AndroidJNI.GetStaticMethodID (up, "requestBillingSupported", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			 AndroidJNI.CallStaticVoidMethod (up, billingsupported, args);
		}

		
		/// <summary>
		/// Sends one product id string to requestPurchase.
		/// </summary>
		public static void requestPurchase( String itemid )
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Inapp");
			IntPtr billingsupported = AndroidJNI.GetStaticMethodID (up, "requestPurchase", "(" + "Ljava/lang/String;"+ ")" + "V");
			jvalue[] args = new jvalue[1];
			args[0].l = AndroidJNI.NewStringUTF( itemid );
			AndroidJNI.CallStaticVoidMethod (up, billingsupported, args);
		}
		
		
		public static void requestRestoreTransactions ()
		{
			AndroidJNI.AttachCurrentThread ();
			IntPtr up = AndroidJNI.FindClass ("up/Inapp");
			IntPtr billingsupported = AndroidJNI.GetStaticMethodID (up, "requestRestoreTransactions", "(" + ")" + "V");
			jvalue[] args = new jvalue[0];
			AndroidJNI.CallStaticVoidMethod (up, billingsupported, args);
		}

	}

}
