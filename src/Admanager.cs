/*
 * Keeps an ad controller alive across scene loads. After a 0.1 s delay it initializes the AdMob
 * Android plugin, requests an interstitial, creates a smart banner at the top or bottom according
 * to pos, and starts a loop that checks the loaded scene name about every 0.2 s.
 */
using UnityEngine;
using System.Collections;

public class Admanager : MonoBehaviour {
	public enum POS {UP, DOWN };
	
	public string admobID;
	public string admobID_inter;
	
	public POS pos;
	
	public bool is_clicked_shutter = false;
	
	private string lastSceneName;
	
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}
	
	
	// Use this for initialization
	IEnumerator Start ()
	{
		yield return new WaitForSeconds(0.1f);
		
		AdMobAndroid.init(admobID);
		
		AdMobAndroid.requestInterstital(admobID_inter);
		if(pos == POS.UP)
		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.TopCenter  );
		else
		AdMobAndroid.createBanner(AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter );
		
		lastSceneName = Application.loadedLevelName;
		
		StartCoroutine(Updating());
		
	}
	IEnumerator Updating ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			
			// On each scene change the banner is refreshed. An interstitial is shown only when
			// entering 2_camera_select with an interstitial ready and is_clicked_shutter set; the
			// flag is then cleared and the next interstitial requested.
			if(lastSceneName != Application.loadedLevelName)
			{
				refresh();
				if(Application.loadedLevelName == "2_camera_select")
				{
					if (AdMobAndroid.isInterstitalReady() == true)
					{
						if(is_clicked_shutter == true)
						{
							is_clicked_shutter = false;
							AdMobAndroid.displayInterstital();
							AdMobAndroid.requestInterstital(admobID_inter);
						}
						
					}
				}
			}
			
			lastSceneName = Application.loadedLevelName;
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	public void refresh ()
	{
		AdMobAndroid.refreshAd();
	}
}
