/*
 * Holds the ad unit and game ID strings for each platform as static fields; UnityAdsHandler passes
 * Unity_AndroidID when initializing ads.
 */
using UnityEngine;

public class UtilityClass{

	public static string android_banner_ID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	public static string android_Interstitial_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

	public static string IOS_banner_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
	public static string IOS_Interstitial_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

    public static string Unity_AndroidID = "YOUR_UNITY_ANDROID_GAME_ID";
    public static string Unity_IOSID = "YOUR_UNITY_IOS_GAME_ID";
}
