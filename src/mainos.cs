using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Every call does nothing when premium is owned (PakoPremium equal to 1).
/// </summary>
public static class Mainos
{
	public static InterstitialAd interstitial;
	public static AdRequest interstitialRequest;
	public static BannerView bannerView;
	public static AdRequest bannerRequest;
	public static int interstitiaaliLaskuri;
	public static string bannerId = "YOUR_BANNER_AD_UNIT_ID";
	public static string interstitialId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static void LuoBanneri()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		// Creates the banner only once; it loads hidden and is shown later with NaytaBanneri.
		if (bannerView == null)
		{
			bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Top);

			bannerRequest = new AdRequest.Builder().Build();
			bannerView.LoadAd(bannerRequest);
			PiilotaBanneri();
		}
	}
	public static void PiilotaBanneri()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		if (bannerView != null) bannerView.Hide();
	}
	public static void NaytaBanneri()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		if (bannerView != null) bannerView.Show();
	}
	
	public static void TuhoaBanneri()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		// The reference is dropped after Destroy, so LuoBanneri creates a new banner.
		if (bannerView != null) bannerView.Destroy();
		bannerView = null;
	}

	public static void LuoInterstitiaali()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		// Each call destroys the current interstitial, then makes a new one and starts loading it.
		TuhoaInterstitiaali();
		interstitial = new InterstitialAd(interstitialId);
		interstitialRequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(interstitialRequest);
	}

	public static void NaytaInterstitiaali()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		if (interstitial == null) return;
		// The counter alternates 0,1,0,1, so an ad is shown at most every second call, and only if
		// it has loaded.
		if (interstitial.IsLoaded() && interstitiaaliLaskuri == 1) interstitial.Show();
		if (interstitiaaliLaskuri < 1) interstitiaaliLaskuri++;
		else interstitiaaliLaskuri = 0;
	}

	public static void TuhoaInterstitiaali()
	{
		if (PlayerPrefs.GetInt("PakoPremium") == 1) return;
		if (interstitial != null) interstitial.Destroy();
		interstitial = null;
	}
}
