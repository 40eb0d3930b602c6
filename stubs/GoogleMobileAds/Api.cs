// Stand-in for the Google Mobile Ads SDK: there is no ad network here, so a banner's LoadAd
// serves a blank banner at once and raises AdLoaded, and no interstitial is ever loaded. A banner
// stays on the device's screen until it is destroyed.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		/// <summary>For the host: banners created and not yet destroyed.</summary>
		public static int onScreen;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			onScreen++;
		}

		public void Destroy()
		{
			onScreen--;
		}

		public void LoadAd(AdRequest request)
		{
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}
	}

	public class InterstitialAd
	{
		public bool IsLoaded()
		{
			return false;
		}

		public void Show()
		{
		}
	}
}
