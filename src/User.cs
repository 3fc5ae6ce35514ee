/*
 * Keeps player data on an object that survives scene loads: money as a digit string, login state,
 * nickname and country. These are loaded from PlayerPrefs at start and written back through
 * Refresh_Infos. A coroutine polls the loaded scene name every 0.1 s, resetting the result on the
 * title scene and redrawing the money label whenever the scene changes.
 */
using UnityEngine;
using System.Collections;

public class User : MonoBehaviour {
	
	public Language language;
	public RESULT result;
	public enum Language{
		English = 0, Korean = 1, Japanese = 2, Spanish = 3
	}
	
	public enum RESULT{
		READY = 0, LOSE = 1, QUALIFY = 2, WIN_GROUP = 3, WIN_CUP = 4
	}
	
	public string money;
	public int bettedMoney;
	public GameObject bet_country;

	public AllCountrys country32;	
	public string user_country;
	
	public bool isLogined;
	public string ID;

	string lastSceneName = "nothing";
	
	void Awake(){
		DontDestroyOnLoad (this.gameObject);		
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start () {
		load_infos ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine ("Check_sceneChange");
	}
	
	IEnumerator Check_sceneChange(){
		 while(true){
			string nowtSceneName = Application.loadedLevelName;
			if(nowtSceneName == "0_Title")
				 result = RESULT.READY;
			
			if (nowtSceneName != lastSceneName) {
				lastSceneName = nowtSceneName;					
				showMoney ();
				Application.targetFrameRate = 60;
				print ("scene Changed!!");
			}
			
			yield return new WaitForSeconds (0.1f);
		}
	}

	/// <summary>
	/// Peels three digits at a time from the right, each prefixed with a comma, until at most three
	/// remain. "1234567" becomes "$1,234,567" and the default "3000" becomes "$3,000". The scene
	/// must contain a LabelMoney object with a UILabel.
	/// </summary>
	public void showMoney(){
		string moneyString = money.ToString ();
		string moneyText = string.Empty;
		while (true) {
			if(moneyString.Length <= 3){
				moneyText = moneyString + moneyText;
				moneyText = "$" + moneyText;
				break;
			}
			
			string sub = moneyString.Substring(moneyString.Length -3, 3);
			moneyText = ","+sub + moneyText; 
			moneyString = moneyString.Remove (moneyString.Length -3);			
		}
		GameObject go = GameObject.Find ("LabelMoney");
		go.GetComponent <UILabel>().text = moneyText;		
	}
	
	/// <summary>
	/// Saving before loading keeps the in-memory changes; the reload then reads back what was just
	/// stored.
	/// </summary>
	public void Refresh_Infos(){
		save_Infos ();
		load_infos ();		
	}	
	
	/// <summary>
	/// A missing country key keeps the current user_country, and this method only ever sets
	/// isLogined to true, never clearing it.
	/// </summary>
	void load_infos(){		
		string saved_money = PlayerPrefs.GetString ("money", "3000");		
		money = saved_money;	
		ID = PlayerPrefs.GetString ("id", string.Empty);
		user_country = PlayerPrefs.GetString ("country", user_country);	
		if (PlayerPrefs.GetString ("is_logined") == "true")
			isLogined = true;		
	}
	
	void save_Infos(){		
		PlayerPrefs.SetString ("money", money);
		PlayerPrefs.SetString ("id", ID);
		PlayerPrefs.SetString ("country", user_country);
		// The key is written only while logged in, so otherwise any earlier "true" stays in place.
		if(isLogined)
			PlayerPrefs.SetString ("is_logined", "true");
	}
}
