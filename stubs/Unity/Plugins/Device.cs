// Stand-ins for the AdMob ad service plug-in (calls are logged) and the device gallery plug-in ScreenshotManager (files under persistentDataPath/gallery).
using System.Collections;
using System.IO;
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { TopCenter, BottomCenter }

public static class AdMobAndroid
{
	static bool interstitialReady;
	public static void init(string publisherId) { Debug.Log("AdMob init " + publisherId); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMob banner " + type + " " + placement); }
	public static void refreshAd() { Debug.Log("AdMob refresh"); }
	/// <summary>
	/// Here the ad is ready at once; the plug-in itself loads it over the network, so readiness
	/// comes later or not at all.
	/// </summary>
	public static void requestInterstital(string unitId) { interstitialReady = true; Debug.Log("AdMob interstitial requested " + unitId); }
	public static bool isInterstitalReady() { return interstitialReady; }
	public static void displayInterstital()
	{
		Debug.Log("AdMob interstitial shown");
		interstitialReady = false;
	}
}

public static class ScreenshotManager
{
	public static string lastPath;
	public static IEnumerator JSaveExisting(byte[] bytes, string folder, string fileName, bool callRefresh)
	{
		string dir = Path.Combine(Application.persistentDataPath, "gallery", folder);
		Directory.CreateDirectory(dir);
		lastPath = Path.Combine(dir, fileName + ".png");
		File.WriteAllBytes(lastPath, bytes);
		Debug.Log("Saved " + lastPath);
		yield return null;
	}
}
