// Stand-in for the ad service: each call prints its name and no ad is shown.
using System;

public static class TsAdsManager {
	public static void HideAdmob() { Console.WriteLine("TsAdsManager.HideAdmob"); }
	public static void InitializeAdmobInterstitial() { Console.WriteLine("TsAdsManager.InitializeAdmobInterstitial"); }
	public static void ShowUnityAd() { Console.WriteLine("TsAdsManager.ShowUnityAd"); }
	public static void ShowAdmobInterstitial() { Console.WriteLine("TsAdsManager.ShowAdmobInterstitial"); }
	public static void VisibleAdmob() { Console.WriteLine("TsAdsManager.VisibleAdmob"); }
}
