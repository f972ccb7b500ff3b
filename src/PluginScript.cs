using UnityEngine;
using AndroidPlugin;

/// <summary>
/// The game's calls to the Android plug-in: ads, analytics, the studio's screens, game services,
/// sharing, and the Facebook leaderboard. In the first scene; the first instance lives on between
/// scenes.
/// </summary>
public class PluginScript : MonoBehaviour {

	private static PluginScript instance = null;

	public static PluginScript Instance {
		get {
			return instance;
		}
	}

	// Ad unit ids.
	public string bannerId = "banner-ad-unit-id";
	public string interstitialId = "interstitial-ad-unit-id";

	/// <summary>
	/// Sets up the banner (view 0, bottom centre) and the interstitial (ad 0, preloaded).
	/// </summary>
	void Awake()
	{
		if (instance != null && instance != this) {
			Destroy (this);
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this);

		Adskit.addAdView(bannerId, Adskit.AdProvider.ADMOBMEDIATION, Adskit.AdType.BANNER, Adskit.AdPos.BOTTOM | Adskit.AdPos.CENTER_HORIZONTAL);
		Adskit.addInterstitialAd(interstitialId);
		Adskit.preloadInterstitialAd(0);
	}

	public void hidePub()
	{
		Adskit.hideAds(0);
	}

	public void showPub()
	{
		Adskit.showAds(0);
	}

	public void showPromo()
	{
		Adskit.showInterstitialAd(0);
	}

	public void track(string page)
	{
		Analytics.track(page);
	}

	public void showOtherGames()
	{
		Zalrivia.showOtherGames();
	}

	public void showMoreGames()
	{
		Zalrivia.showMoreGames();
	}

	public void startAsk4Rate()
	{
		Zalrivia.startAsk4Rate();
	}

	public void showAsk4Rate()
	{
		Zalrivia.showAsk4Rate();
	}

	public void rate()
	{
		Core.showGooglePlayGamePage();
	}

	public bool isSignedIn()
	{
		return GameServices.isSignedIn();
	}

	public void GPGSLogin()
	{
		GameServices.signIn();
	}

	public void GPGSLogout()
	{
		GameServices.signOut();
	}

	public void showAchievements()
	{
		GameServices.Achievements.show();
	}

	public void showLeaderboards()
	{
		GameServices.Leaderboards.showAll();
	}

	public void showLeaderboardAchievements()
	{
		GameServices.Leaderboards.showAll();
	}

	/// <summary>
	/// The link is not sent: the text already holds one.
	/// </summary>
	public void share(string text, string subject, string title, string link)
	{
		Core.share(text, subject, title);
	}

	/// <summary>
	/// Opens the Facebook leaderboard, logging in first when not connected.
	/// </summary>
	public void showFacebook()
	{
		if(FacebookPlugin.Instance.isConnected)
		{
			showFacebookLeaderboard(null);
		}
		else
		{
			FacebookPlugin.Instance.Login(showFacebookLeaderboard);
		}
	}

	void showFacebookLeaderboard(string response)
	{
		FacebookManager.Instance.showLeaderboard(TextManager.GetText("fb_invite_title"), TextManager.GetText("fb_invite_message"), TextManager.GetText("fb_invite"));
	}
}
