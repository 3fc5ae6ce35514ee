/*
 * Settles a bet after a tournament stage, based on user.result. Start shows the bet country and
 * sets winMoney from the matching CountryODD odd times bettedMoney. QUALIFY and WIN_GROUP offer
 * yes/no to continue, while WIN_CUP and LOSE offer only next. OnClick_yes credits the net gain and
 * reloads the tournament scene. OnClick_no and OnClick_next credit winMoney and report the total
 * to a ranking server when winMoney exceeds 10000. They save the money and leave only if that
 * report did not fail, and is_busy ignores overlapping clicks.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_Result : MonoBehaviour {
	
	public GameObject btnY;
	public GameObject btnN;
	public GameObject btnNext;
	public GameObject progressObj; 
	public UISprite spriteFlag;
	public UILabel nameTeam;
	
	public GameObject msgObj;
	
	User user;
	
	int winMoney;
	int lostMoney;
	bool is_busy;
	bool is_error;
	
	// Use this for initialization
	void Start () {
		btnY.SetActiveRecursively(false);
		btnN.SetActiveRecursively(false);
		btnNext.SetActiveRecursively(false);
		
		user = GameObject.Find("0_user").GetComponent<User>();
		nameTeam.text = user.bet_country.name;
		spriteFlag.spriteName = user.bet_country.GetComponent<JNation>().NationCode;
		int bet_money = user.bettedMoney;
		
		if(user.result == User.RESULT.QUALIFY) {
			// The int cast truncates: an odd of 1.5 on a bet of 333 gives 499.
			winMoney = (int)(user.bet_country.GetComponent<CountryODD>().odd_qualify_Group * bet_money);
			JToast.instance.SetToast("You win $" + winMoney +" \r\n\r\n Would you continue?", 10000, new Vector3(0, -70, 0));
			btnY.SetActiveRecursively(true);
			btnN.SetActiveRecursively(true);
		}
		else if(user.result == User.RESULT.WIN_GROUP) {
			winMoney = (int)(user.bet_country.GetComponent<CountryODD>().odd_win_Group * bet_money);
			JToast.instance.SetToast("You win $" + winMoney +" \r\n\r\n Would you continue?", 10000, new Vector3(0, -70, 0));
			btnY.SetActiveRecursively(true);
			btnN.SetActiveRecursively(true);
		}
		else if(user.result == User.RESULT.WIN_CUP) {
			winMoney = (int)(user.bet_country.GetComponent<CountryODD>().odd_winWorldCup * bet_money);
			JToast.instance.SetToast("\r\nYou win $" + winMoney +" \r\n\r\n", 10000, new Vector3(0, -70, 0));
			btnNext.SetActiveRecursively(true);
		}
		else if(user.result == User.RESULT.LOSE) {
			// winMoney stays 0 here, so OnClick_next adds nothing before its recharge check.
			lostMoney = user.bettedMoney;
			JToast.instance.SetToast("\r\n\r\n You lost \r\n\r\n", 10000, new Vector3(0, -70, 0));
			btnNext.SetActiveRecursively(true);
		}
	}
	
	void OnClick_yes()
	{
		long user_money = System.Convert.ToInt64(user.money);
		// Credits winMoney minus the bet. With a bet of 100 and winMoney 150, the balance rises by
		// 50.
		user_money += winMoney-user.bettedMoney;
		
		user.money = user_money.ToString();
		user.Refresh_Infos();
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("3_tournement");
	}
	IEnumerator OnClick_no()
	{
		if(is_busy == false){ 
			is_error = false;
			is_busy = true;
			//Get User_money 
			long user_money = System.Convert.ToInt64(user.money);
			
			// Unlike OnClick_yes, the full winMoney is added here.
			user_money += winMoney;
			// Only wins above 10000 are reported. Smaller wins skip the network.
			if(winMoney > 10000) {
				yield return StartCoroutine(Update_Ranking(user_money.ToString()));
			}
			
			// If the report failed, the money is not saved, the scene stays open and msgObj is
			// shown.
			if(is_error == false) {
				user.money = user_money.ToString();
				user.Refresh_Infos();
				
				Resources.UnloadUnusedAssets();
				Application.LoadLevel("0_Title");
			}
			is_busy = false;
		}
		// The progress indicator is hidden whether or not the click was handled.
		progressObj.SetActiveRecursively(false);
		yield return null;
	}
	
	IEnumerator OnClick_next()
	{
		if(is_busy == false){ 
			is_error = false;
			is_busy = true;
		
			//Get User_money 
			long user_money = System.Convert.ToInt64(user.money);
		
			user_money += winMoney;
			if(winMoney > 10000) {
				yield return StartCoroutine(Update_Ranking(user_money.ToString()));
			}
			
			if(is_error == false) {
				user.money = user_money.ToString();
				user.Refresh_Infos();

				// A balance below 100 leads to the recharge scene. For example, 40 goes to
				// 5_Recharge and 500 goes to the title.
				if(user_money < 100) {
					Resources.UnloadUnusedAssets();
					Application.LoadLevel("5_Recharge");
				}
				else {
					Resources.UnloadUnusedAssets();
					Application.LoadLevel("0_Title");
				}
			}
			is_busy = false;
		}
		progressObj.SetActiveRecursively(false);
		yield return null;
	}
	IEnumerator Update_Ranking(string money)
	{
		progressObj.SetActiveRecursively(true);
		string urlForRankingUpdate = "http://ranking.example/0_app/members/update_ranking.php";
		
		WWWForm form1 = new WWWForm();
		form1.AddField("user_id", user.ID);
		form1.AddField("game_id", "YOUR_GAME_ID");
		form1.AddField("score", money);
		
		WWW www1 = new WWW(urlForRankingUpdate, form1);
		yield return www1;
		
		print (www1.text);
		// Only error is checked. The response text is just printed.
		if(www1.error != null) {
			msgObj.SetActiveRecursively(true);
			is_error = true;
		}
	}
}
