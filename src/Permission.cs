using System;
using System.Collections.Generic;
using Facebook.Unity;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The player's Facebook permissions as last read from me/permissions, and the popup that asks
/// for missing ones.
/// </summary>
public class Permission
{
	public static List<enumPermission> permissions = new List<enumPermission>();

	public static bool containsPermission(enumPermission permission)
	{
		return permissions.Contains(permission);
	}

	/// <summary>
	/// Reloads the list from me/permissions, then runs done when given. On an error the list stays
	/// as it was.
	/// </summary>
	public static void getApiPermissions(Action done = null)
	{
		FB.API("me/permissions", HttpMethod.GET, delegate(IGraphResult result)
		{
			if (result.Error != null)
			{
				Debug.LogError("Get permissions Error : " + result.Error);
			}
			else
			{
				readPermissions(result.RawResult);
			}
			if (done != null)
				done();
		});
	}

	/// <summary>
	/// Replaces the list with the names in a me/permissions answer; names the game doesn't use
	/// are left out.
	/// </summary>
	public static void readPermissions(string answer)
	{
		var request = JSON.Parse(answer);
		permissions.Clear();
		for (int k = 0; k < request["data"].Count; k++)
		{
			enumPermission permission;
			if (Enum.TryParse(request["data"][k]["permission"], out permission))
				permissions.Add(permission);
		}
	}

	public void askPermission(enumPermission permission, FacebookAction action)
	{
		askPermissions(new enumPermission[] { permission }, action);
	}

	/// <summary>
	/// Shows the permission popup. Its button logs in asking for these permissions (for publishing
	/// when publish_actions is among them), reloads the list and runs the action again, which
	/// then goes on or fails with NoPermission.
	/// </summary>
	public void askPermissions(enumPermission[] asked, FacebookAction action)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < asked.Length; i++)
			names.Add(asked[i].ToString());

		string text = TextManager.GetText("fb_permission").Replace("%1s", string.Join(", ", names.ToArray()));
		FacebookManager.Instance.showPermission(text, TextManager.GetText("fb_permission_button"), delegate
		{
			FacebookDelegate<ILoginResult> loggedIn = delegate(ILoginResult result) { getApiPermissions(action.Execute); };
			if (Array.IndexOf(asked, enumPermission.publish_actions) >= 0)
				FB.LogInWithPublishPermissions(names, loggedIn);
			else
				FB.LogInWithReadPermissions(names, loggedIn);
		});
	}
}
