/*
 * Builds the online ranking screen. Start shows a progress indicator, fades in a label, starts a
 * scrolling ticker and runs makeList. makeList posts the user's ID, money and country, fetches the
 * full ranking as JSON and creates one row per entry. It then requests the user's own rank and
 * writes it into the ticker label before sliding the loading cover away. If the first request
 * fails or the ranking can't be decoded, a toast is shown and the title scene is reloaded.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_Ranking : MonoBehaviour {
	
	public UILabel label_gfitBudget;
	public UILabel label_myInfo;
	
	public GameObject prefabList;
	public GameObject uiGridList;
	public GameObject loadingObj;
	public GameObject progressObj;
	/// <summary>
	/// Row i sits at y = List_offsetY + List_gapY*i. For example, offset 100 and gap -60 place rows
	/// at 100, 40 and -20.
	/// </summary>
	public int List_offsetY;
	public int List_gapY;
	
	
	/// <summary>
	/// makeList uses these three endpoints in order: update, full list, own rank.
	/// </summary>
	private string url_update_ranking = "http://rankserver.example/apps/brazil_sim/update_ranking.php";
	private string url_getranking = "http://rankserver.example/apps/brazil_sim/get_ranking.php";
	private string url_get_my_ranking = "http://rankserver.example/apps/brazil_sim/get_my_ranking.php";
	
	User user;
	
	string myRanking_str;
	
	// Use this for initialization
	IEnumerator Start () {
		progressObj.SetActiveRecursively(true);
		user = GameObject.Find("0_user").GetComponent<User>();
		JAlphaAni.instance.PlayAni(label_gfitBudget, 0f, 1f, 3f, "exception");
		StartCoroutine(Animation_labelMyInfos());
		StartCoroutine(makeList());
		
		yield return null;
	}
	void OnClick_back()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("0_Title");
	}
	
	IEnumerator makeList()
	{
		WWWForm form1 = new WWWForm();
		form1.AddField("ID", user.ID);
		form1.AddField("SCORE", user.money.ToString());
		form1.AddField("COUNTRY", user.user_country);
		
		WWW www1 = new WWW(url_update_ranking, form1);
		yield return www1;
		
		// Only this first request is checked through error. The second is judged by whether its
		// text decodes to an array.
		if(www1.error != null) { 
			//error Toastmsg 
			progressObj.SetActiveRecursively(false);
			JToast.instance.SetToast("Network error", 2, new Vector3(0, -200, 0));
			yield return new WaitForSeconds(2.2f);
			www1.Dispose();
			//Go to main
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("0_Title");
			yield break;
		}
		www1.Dispose();
		
		WWW www2 = new WWW(url_getranking);
		yield return www2;
		
		////////////////////// 가져온 text 읽을 준비
		ArrayList rankingArray = (ArrayList)NGUIJson.jsonDecode(www2.text);
		
		// A null decode result ends the scene the same way as a network error.
		if(rankingArray == null) {
			progressObj.SetActiveRecursively(false);
			JToast.instance.SetToast("Network error", 2, new Vector3(0, -200, 0));
			yield return new WaitForSeconds(2.2f);
			www2.Dispose();
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("0_Title");
			yield break;
		}
		
		for(int i = 0; i < rankingArray.Count; i++) {
			Hashtable rankTable = (Hashtable)rankingArray[i];
			// The rank comes from the entry's 1-based position in the returned array, so the
			// server's order defines the ranks.
			string rank = (i+1).ToString();
			string id = (string)rankTable["id"];
			string score = "$ " + (string)rankTable["score"];
			string country = (string)rankTable["country"];
			
			GameObject tempList = Instantiate(prefabList) as GameObject; 
			tempList.transform.parent = uiGridList.transform;
			tempList.transform.localScale = new Vector3(1, 1, 1);
			tempList.transform.localPosition = new Vector3(0, List_offsetY+List_gapY*i, 0);
			tempList.GetComponent<RankingList_Item>().labelRanking.text = rank+".";
			tempList.GetComponent<RankingList_Item>().labelNickName.text = id;
			tempList.GetComponent<RankingList_Item>().labelScore.text = score;
			// Rows at index 11 and above (rank 12 onward) hide their star, so only the first
			// eleven show it.
			if(i >= 11) {
				tempList.GetComponent<RankingList_Item>().spriteStar.SetActiveRecursively(false);
			}
			// An empty country hides the flag. Otherwise the country string is used directly as
			// the sprite name.
			if(country == string.Empty) {
				tempList.GetComponent<RankingList_Item>().spriteFlag.gameObject.SetActiveRecursively(false);
			}
			else {
				tempList.GetComponent<RankingList_Item>().spriteFlag.spriteName = country;
			}
			
		}
		www2.Dispose();
		
		
		
		WWWForm form3 = new WWWForm();
		form3.AddField("ID", user.ID);
		
		WWW www3 = new WWW(url_get_my_ranking, form3);
		yield return www3;
		
		print(www3.text);
		// The response body is inserted unchanged as the rank.
		label_myInfo.text = "Your score is $" + user.money.ToString() + "!  Your ranking is " + www3.text + "!! Cheer up!!!";
		www3.Dispose();
		
		// Moves the loading cover up to y 860 to reveal the list.
		LeanTweenJ.Move_local_y(loadingObj, 860, 1, LeanTweenType.easeInSine);
		
		progressObj.SetActiveRecursively(false);
	}
	
	IEnumerator Animation_labelMyInfos()
	{
		while(true) {
			// Whenever no tween is running on the label, it is reset to x 300 and moved to x -713
			// over 10 s, so the text scrolls in a loop for as long as the scene lives.
			if(!LeanTween.isTweening(label_myInfo.gameObject)) {
				label_myInfo.gameObject.transform.localPosition = new Vector3(300, 359, 0);
				LeanTweenJ.Move_local_x(label_myInfo.gameObject, -713, 10f, LeanTweenType.linear);
			}
			yield return null;
		}
	}
}
