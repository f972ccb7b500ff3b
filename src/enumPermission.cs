/// <summary>
/// The Facebook permissions the game uses, named as the Graph API names them.
/// </summary>
public enum enumPermission {
	public_profile,
	email,
	user_friends,
	user_likes,
	user_location,
	publish_actions,
	user_photos
}
