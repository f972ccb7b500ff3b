using UnityEngine;
using System;

namespace AndroidPlugin
{
	/// <summary>
	/// The component on the "AndroidEventHandler" object that Core.CreateEventHandler makes. The
	/// handler given to Core.Initialize is kept here.
	/// </summary>
	public class PrivateHandler : MonoBehaviour
	{
		public static EventHandler handler;
	}
}
