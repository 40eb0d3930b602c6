using UnityEngine;
using GoogleMobileAds.Api;
using System;
using GoogleMobileAds.Common;

public class GoogleAdsScript : MonoBehaviour {
	#if !UNITY_IPHONE
	private BannerView bannerView;
	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/NNNNNNNNNN";
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		bannerView.LoadAd(createAdRequest());

	}

	void OnDestroy () {
		bannerView.Destroy();
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
		.Build();
	}

	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: "
		       + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print ("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print ("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print ("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
	}
	
	#region Interstitial callback handlers
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print ("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleInterstitialFailedToLoad event received with message: "
		       + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print ("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print ("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print ("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
	#endif
	// Update is called once per frame
	void Update () {
		
	}
}
