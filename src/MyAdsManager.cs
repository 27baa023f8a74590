/*
 * Keeps one banner and one interstitial in static fields, so every instance shares them and they
 * persist across scene loads; Awake creates and loads them only the first time. Static helpers
 * show or hide the banner and show the interstitial, and they do nothing in the editor.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {

	private static BannerView bannerView;
	private static AdRequest request ;
	private static InterstitialAd interstitial;
	/// <summary>
	/// Counts the interstitials shown this session; ShowInterStitial stops once it reaches 10.
	/// </summary>
	private static int numAdsShow=0;
	private static string BANNERID="ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";
	private static string INTERSTITIALID="ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
	public static string myURL="market://search?q=com.example.studio";
	public static int GetNumAdsShow()
	{
		return numAdsShow;
	}
	public static bool firstPlay=false;
	static bool created=false;
	public static void ShowMoreGame()
	{
		Application.OpenURL (myURL);
	}

	void Awake () {
		// A later instance, for example in another scene, finds the banner already made and
		// returns before creating anything.
		if (bannerView != null) {
			return;
		}

		bannerView = new BannerView (BANNERID,AdSize.SmartBanner,AdPosition.Top);
		request = new AdRequest.Builder()
			.Build();
		bannerView.LoadAd(request);

		
		
		// Initialize an InterstitialAd.
		if (interstitial != null) {
			return;
		}
		interstitial = new InterstitialAd (INTERSTITIALID);
		AdRequest requestTmp = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(requestTmp);
	}



	void Start () {
		HideBanner ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void ShowBanner()
	{
		if (Application.isEditor) {
			return;
		}
		if (bannerView != null) {
			bannerView.Show();
		}
	}
	public static void HideBanner()
	{
		if (Application.isEditor) {
			return;
		}
		bannerView.Hide ();
	}

	public static void ShowInterStitial()
	{
		if (numAdsShow >= 10) {
			return;
		}
	
		if (Application.isEditor) {
			return;
		}
		if (interstitial.IsLoaded ()) {
			numAdsShow++;
			interstitial.Show();
			// An interstitial can be shown only once, so a fresh one is created and loaded right
			// away for the next call.
			interstitial = new InterstitialAd (INTERSTITIALID);
			AdRequest requestTmp = new AdRequest.Builder().Build();
			// Load the interstitial with the request.
			interstitial.LoadAd(requestTmp);
		}
	}
}
