/*
 * Checks ads and the store setup. AdTimeCheck shows the banner and, on every second run, the
 * interstitial. core hides the banner, and GameOver shows it again. A banner can be destroyed and
 * made again. With the premium pref set, no ad objects are made. soomlaInit registers five
 * non-consumable items with their market product ids, and none is owned yet.
 */
using System.Linq;
using GoogleMobileAds.Api;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>Ads and store.</summary>
public class StoreTests : GameTest
{
	[Fact]
	public void AdTimeCheckShowsTheBannerAndEverySecondInterstitial ()
	{
		// The interstitial is created up front so the second AdTimeCheck has one to show.
		Mainos.LuoInterstitiaali ();
		Score.adTime = true;
		Make ("ads", typeof (AdTimeCheck));
		Run (0.1f);
		Assert.True (Mainos.bannerView.Visible);
		Assert.False (Mainos.interstitial.Shown);
		// The first check uses up adTime, so the second run below is the one that shows the
		// interstitial.
		Assert.False (Score.adTime);
		Make ("ads", typeof (AdTimeCheck));
		Run (0.1f);
		Assert.True (Mainos.interstitial.Shown);
		Make ("core", typeof (core));
		Engine.Frame ();
		Assert.False (Mainos.bannerView.Visible);
		Score.GameOver ();
		Assert.True (Mainos.bannerView.Visible);
		// A destroyed banner is made anew.
		Mainos.TuhoaBanneri ();
		Mainos.LuoBanneri ();
		Mainos.NaytaBanneri ();
		Assert.True (Mainos.bannerView.Visible);
	}

	[Fact]
	public void WithPremiumNoAdIsMadeOrShown ()
	{
		PlayerPrefs.SetInt ("PakoPremium", 1);
		Mainos.LuoInterstitiaali ();
		Make ("ads", typeof (AdTimeCheck));
		Run (0.1f);
		Score.GameOver ();
		Assert.Null (Mainos.interstitial);
		Assert.Null (Mainos.bannerView);
	}

	[Fact]
	public void SoomlaInitHandsTheFiveItemsToTheStoreAndNoneIsBought ()
	{
		Make ("store", typeof (soomlaInit));
		Engine.Frame ();
		var items = StoreInfo.NonConsumableItems;
		Assert.Equal (new[] { "no_ads", "Green", "Red", "Purple", "Brown" }, items.Select (i => i.ItemId));
		// The item ids are capitalised, while the market product ids are lowercase.
		Assert.Equal (new[] { "no_ads", "green", "red", "purple", "brown" }, items.Select (i => ((PurchaseWithMarket)i.PurchaseType).MarketItem.ProductId));
		Assert.DoesNotContain (items, i => StoreInventory.NonConsumableItemExists (i.ItemId));
	}
}
