/// <summary>
/// What a FacebookUIButton does when clicked.
/// </summary>
public enum enumFacebookUIButton {
	CloseMessage,
	CloseLeaderboard,
	ClosePermission,
	Login,
	Invite,
	BtnPermission,
	showMessage,
	showScores,
	showLoading
}
