/*
 * Shows a reward countdown while cycling through ad sprites. Start launches timeShow with 11
 * seconds and 2000 dollars, hides every ad sprite and fades the first one in. It then loops
 * forever, cross-fading 0→1→2→3→0 every two seconds. When the countdown ends, timeShow adds the
 * reward to the user's money, refreshes the user display and swaps the download button for the
 * next button.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_Recharge : MonoBehaviour {

	public UISprite[] spriteAds;
	public UISprite sprite_btnBG;
	public UILabel label_btn;
	public UILabel label_time;
	
	public GameObject btnDownLoad;
	public GameObject btnNext;
	
	// Use this for initialization
	IEnumerator Start () {
		//Get Money && show ad
		StartCoroutine(timeShow(11, 2000));
		// The loop below indexes sprites 0 to 3, so at least four are needed.
		for(int i =0; i < spriteAds.Length; i++) {
			spriteAds[i].alpha  = 0;
		}
		JAlphaAni.instance.PlayAni(spriteAds[0], 0, 1, 1, "exception");
		yield return new WaitForSeconds(1);
		while(true) {
			//on sec 1  firt
			JAlphaAni.instance.PlayAni(spriteAds[0], 1, 0, 1, "exception");
			JAlphaAni.instance.PlayAni(spriteAds[1], 0, 1, 1, "exception");
			yield return new WaitForSeconds(2);
		
			//on sec 2 
			JAlphaAni.instance.PlayAni(spriteAds[1], 1, 0, 1, "exception");
			JAlphaAni.instance.PlayAni(spriteAds[2], 0, 1, 1, "exception");
			yield return new WaitForSeconds(2);
			
			//on sec 3 
			JAlphaAni.instance.PlayAni(spriteAds[2], 1, 0, 1, "exception");
			JAlphaAni.instance.PlayAni(spriteAds[3], 0, 1, 1, "exception");
			yield return new WaitForSeconds(2);
			
			//on 4
			JAlphaAni.instance.PlayAni(spriteAds[3], 1, 0, 1, "exception");
			JAlphaAni.instance.PlayAni(spriteAds[0], 0, 1, 1, "exception");
			yield return new WaitForSeconds(2);
		}
	}
	
	IEnumerator timeShow(float allTime, int dollar)
	{
		while(true) {
			// Counts down by frame time. The label shows the truncated whole seconds, so 10.7
			// displays as "10s".
			allTime = allTime - Time.deltaTime;
			if(allTime > 0 ) {
				label_time.text = "You will get $" + dollar + " after " + (int)allTime + "s";
			}
			else {
 				label_time.text = "You got $" + dollar + "!!";
				
				User user = GameObject.Find("0_user").GetComponent<User>();
				// Money is stored as a string, so it is parsed to long, increased and written back
				// as text.
				long user_money = System.Convert.ToInt64(user.money);
				user_money += dollar;
				user.money = user_money.ToString();
				user.Refresh_Infos();
				user.showMoney();
				
				LeanTweenJ.Move_local_x(btnDownLoad, 480, 0.5f, LeanTweenType.easeInSine);
				LeanTweenJ.Move_local_x(btnNext, 0, 0.5f, LeanTweenType.easeOutSine);
				// Ends the coroutine, so the reward is paid only once.
				break;
			}
			yield return null;
		}
	}
	
	void onClick_download()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
	}
	void onClick_back()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("0_Title");
	}
}
