/*
 * Drives the two-step bet scene. In SELECT_COUNTRY mode the user browses the nations in a slide
 * selector. The first Next press stores the chosen nation on the shared User and swaps the table
 * for a money input. In SELECT_MONEY mode each frame recomputes the payout for the three odds from
 * the typed amount. The second Next press validates the stake, deducts it from the balance, saves
 * the country in PlayerPrefs and loads the table scene.
 */
using UnityEngine;
using System.Collections;

public class Bet_selectManager : MonoBehaviour {

	public enum MODE
	{
		SELECT_COUNTRY,SELECT_MONEY
	}

	public MODE mode;
	
	public SlideManager countrySelector;
	
	public AllCountrys country32;
	public GameObject uiGrid;
	
	public UILabel title;
	

	public UILabel oddStr2,oddStr3;
	public UILabel oddVal1,oddVal2,oddVal3;

	public GameObject btn_left,btn_right;

	public GameObject btn_next;
	public GameObject table_title;
	public GameObject tableBG;


	public GameObject clickHere_obj;
	public GameObject input_money;

	//User
	User user;
	// Use this for initialization
	IEnumerator Start () {
		
		// The user object is expected to exist already, made by the title scene.
		user = GameObject.Find("0_user").GetComponent<User>();
		
		// The arrows stay hidden for half a second after the selector is filled.
		btn_left.SetActiveRecursively(false);
		btn_right.SetActiveRecursively(false);
		
		
		
		mode = MODE.SELECT_COUNTRY;
		
		
		countrySelector.SetItems(country32.nations);
		
		yield return new WaitForSeconds(0.5f);
		
		btn_left.SetActiveRecursively(true);
		btn_right.SetActiveRecursively(true);
		
		
		
	}


	void Update()
	{
		if(mode == MODE.SELECT_MONEY)
		{
			
			if(input_money.activeSelf == true)
			{
			
				
				// Non-numeric or empty input counts as 0, so the payouts show $ 0 instead of
				// throwing.
				string txt = input_money.GetComponent<UIInput>().label.text;
				
				int money = 0;
				try{			
					money = System.Convert.ToInt32(txt);
				}
				catch(System.Exception)
				{
					money = 0;
				}
		
				int index = countrySelector.Index;
			
			
				
				
				
				GameObject ball = countrySelector.nations[index].gameObject;
				

				
				
				float odd_win_1 = (float)ball.GetComponent<CountryODD>().odd_winWorldCup;
				
				float odd_win_gr = (float)ball.GetComponent<CountryODD>().odd_win_Group;
				float odd_qual_gr = (float)ball.GetComponent<CountryODD>().odd_qualify_Group;
				
				
				// The payout is the stake times the odds, cut to an integer. For example, 150 at
				// odds 2.5 shows $ 375, and 150 at 1.33 gives 199.5, shown as $ 199.
				oddVal1.text = "$ "+((int)(money * odd_win_1)).ToString();
				oddVal2.text= "$ "+((int)(money * odd_win_gr)).ToString();
				
				
				oddVal3.text ="$ "+((int)(money * odd_qual_gr)).ToString();
				
				
				
				
			}			
		}
		
	}

	/// <summary>
	/// Once the input is clicked, the Next button appears and the click-here hint is hidden.
	/// </summary>
	void Click_input()
	{
		btn_next.SetActiveRecursively(true);
		clickHere_obj.SetActiveRecursively(false);
		
		
	}
	
	
	void OnClick_Next()
	{

		// The first press only moves to money entry and records the currently selected nation;
		// validation happens on the next press.
		if(mode == MODE.SELECT_COUNTRY)
		{
			mode = MODE.SELECT_MONEY;

			btn_left.SetActiveRecursively(false);
			btn_right.SetActiveRecursively(false);
			
			
			table_title.SetActiveRecursively(false);
			
			tableBG.SetActiveRecursively(false);	
			input_money.SetActiveRecursively(true);
			
			btn_next.SetActiveRecursively(false);
			clickHere_obj.SetActiveRecursively(true);

			title.text = "Bet Money";
			int index = countrySelector.GetComponent<SlideManager>().Index;
			
			user.bet_country = countrySelector.GetComponent<SlideManager>().nations[index].gameObject;
			return;
		}

		UILabel label_input = input_money.GetComponent<UIInput>().transform.Find("Label").gameObject.GetComponent<UILabel>();
		string text_input = label_input.text.Trim();

		int txtNum = 0;
		// Each rejection below shows a toast, clears both the input value and its label, and
		// returns before the balance is touched.
		try
		{
			txtNum = System.Convert.ToInt32(text_input);
		}
		catch(System.Exception)
		{
			JToast.instance.SetToast("Please fill numbers in the \r\n\r\n blanks.",1.5f,new Vector3(0,-170,0));

			input_money.GetComponent<UIInput>().value=string.Empty;
			label_input.text = string.Empty;
			return;
		}

		// The stake must be from 100 to 20000 inclusive and not above the balance. For example,
		// 250 with a balance of 1000 passes and leaves 750.
		if(txtNum < 100)
		{
			JToast.instance.SetToast("Please enter $100 or more",1.5f,new Vector3(0,-170,0));

			input_money.GetComponent<UIInput>().value=string.Empty;
			label_input.text = string.Empty;
			return;
		}
		if(txtNum > 20000)
		{
			JToast.instance.SetToast("Please enter less than \r\n\r\n $20,000.",1.5f,new Vector3(0,-170,0));

			input_money.GetComponent<UIInput>().value=string.Empty;
			label_input.text = string.Empty;
			return;
		}


		long userMoney = System.Convert.ToInt64(user.money);


		if(txtNum > userMoney)
		{
			JToast.instance.SetToast("Not enough money. \r\n\r\n You only have $ " + user.money.ToString() + ".",1.5f,new Vector3(0,-170,0));

			input_money.GetComponent<UIInput>().value=string.Empty;
			label_input.text = string.Empty;
			return;
		}


		long u_money = System.Convert.ToInt64(user.money);
		// bettedMoney keeps the stake, and the reduced balance is written back as a string before
		// Refresh_Infos runs.
		user.bettedMoney = txtNum;
		u_money -= txtNum;
		
		user.money = u_money.ToString();
		
		user.Refresh_Infos();
		
		// The chosen nation's object name is saved under "last_country".
		PlayerPrefs.SetString("last_country",user.bet_country.name);
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("2_lookingTables");
	}

	/// <summary>
	/// Shows a nation's raw odds with an x prefix and names its group in the two group-bet
	/// captions. In SELECT_MONEY mode, Update overwrites the three values with payouts on each
	/// frame.
	/// </summary>
	public void SetOdd_Info(GameObject Nation)
	{
		string group = Nation.GetComponent<CountryODD>().GROUP;
		
		int rank = Nation.GetComponent<CountryODD>().fifaRanking;
		
		float Odd_win_worldCup = (float)Nation.GetComponent<CountryODD>().odd_winWorldCup;
		float odd_win_gr = (float)Nation.GetComponent<CountryODD>().odd_win_Group;
		float odd_qual_gr = (float)Nation.GetComponent<CountryODD>().odd_qualify_Group;
		
		oddVal1.text = "x "+Odd_win_worldCup;
		oddVal2.text= "x "+odd_win_gr;
		
		
		oddVal3.text ="x "+odd_qual_gr;
		
		
		
		oddStr2.text = "Win Group "+group;
		oddStr3.text = "Qualify from Group "+group;
		
		
		
		
		
	}
	
	
	
	
	void OnClick_back()
	{
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("0_Title");
		
	}
}
