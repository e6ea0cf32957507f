// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): banners and interstitials
// that load at once (no network) and keep their state for the host and tests to read.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize(320, 50);

		public int Width { get; private set; }
		public int Height { get; private set; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public enum AdPosition
	{
		Top
	}

	public class AdRequest
	{
		AdRequest() { }

		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	// As with the real plugin, a loaded banner is on screen unless Hide was called after the
	// last Show. A destroyed banner ignores every call.
	public class BannerView
	{
		public string AdUnitId { get; private set; }
		public AdSize Size { get; private set; }
		public AdPosition Position { get; private set; }
		public bool Loaded { get; private set; }
		public bool Hidden { get; private set; }
		public bool Destroyed { get; private set; }
		// Times Show brought the loaded banner onto the screen.
		public int TimesShown { get; private set; }

		public bool Visible
		{
			get { return Loaded && !Hidden && !Destroyed; }
		}

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			AdUnitId = adUnitId;
			Size = adSize;
			Position = position;
		}

		public void LoadAd(AdRequest request)
		{
			if (Destroyed) return;
			Loaded = true;
		}

		public void Show()
		{
			if (Destroyed) return;
			if (Loaded && Hidden) TimesShown++;
			Hidden = false;
		}

		public void Hide()
		{
			if (Destroyed) return;
			Hidden = true;
		}

		public void Destroy()
		{
			Destroyed = true;
		}
	}

	// As with the real plugin, an interstitial is shown once: Show uses up the loaded ad, and a
	// new LoadAd is needed before it can be shown again. A destroyed one ignores every call.
	public class InterstitialAd
	{
		public string AdUnitId { get; private set; }
		public bool Loaded { get; private set; }
		public bool Destroyed { get; private set; }
		public int TimesShown { get; private set; }

		public bool Shown
		{
			get { return TimesShown > 0; }
		}

		public InterstitialAd(string adUnitId)
		{
			AdUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			if (Destroyed) return;
			Loaded = true;
		}

		public bool IsLoaded()
		{
			return Loaded && !Destroyed;
		}

		public void Show()
		{
			if (!IsLoaded()) return;
			Loaded = false;
			TimesShown++;
		}

		public void Destroy()
		{
			Destroyed = true;
		}
	}
}
