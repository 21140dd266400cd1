/*
 * Static entry point for ad display and store links: banner and interstitial calls pass through to
 * the static instances of AdmobBanner and AdmobInterstitial, and the link methods return the
 * public static URL fields.
 */
using UnityEngine;

public class AdNetwork : MonoBehaviour {
		
	public static string AD_MOB_ID = "ca-app-pub-0000000000000000/0000000000";
	public static string AD_MOB_INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000001";
	public static string PACKAGE_NAME = "com.example.snow.car.driving.frozen.city";
	public static string APP_STORE_URL =  string.Empty;
	public static string MORE_APPS_URL = string.Empty;
		
	public static void loadAdNetwork () {
	}

	/// <summary>
	/// Returns whatever APP_STORE_URL holds when called, so a later assignment to the field changes
	/// the result.
	/// </summary>
	public static string rateUsLink () {
		return APP_STORE_URL;
	}

	public static string moreAppsLink () {
		return MORE_APPS_URL;
	}
		
	public static void showAdMob () {	
		// AdmobBanner.instance must be set first, or this call throws.
		AdmobBanner.instance.show ();
	}

	public static void hideAdmob () {
		AdmobBanner.instance.hide ();
	}

	public static void showAdMobInterstitial () {	
		AdmobInterstitial.instance.show ();
	}

}
