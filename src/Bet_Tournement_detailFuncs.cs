/*
 * Builds and animates the rounds of a knockout bracket view and simulates their results.
 * IEnum_setRound spawns a column of match objects off to the left and fills their two team slots,
 * from the 32-nation pool by bracket position or from the previous round's winners. It then labels
 * them, slides the old column right and brings the new one in. IEnum_setRound_Result plays each
 * match, shows the scores and sets a winTeam, which the next IEnum_setRound call and
 * isMycountry_win read. nowMatchs is the state these coroutines share, so a round's results must
 * be run before the next round is set up.
 */
using UnityEngine;
using System.Collections;

public class Bet_Tournement_detailFuncs : MonoBehaviour {
	
	/// <summary>
	/// Holds the matches of the round now on screen; each call to IEnum_setRound replaces it, and
	/// the previous array becomes the source of the new round's teams.
	/// </summary>
	public GameObject[] nowMatchs;

	public IEnumerator IEnum_setRound(int matchNum, GameObject parentObj, float gapY, GameObject matchPrefab, 
	                                  Vector3 firstObjPos, Bet_Tournement_sceneManager.MODE mode, GameObject country32 = null)
	{

		// Stays null on the first call; the later-round branch indexes it, so a round other than
		// ROUND_OF_16 needs an earlier call to have filled nowMatchs.
		GameObject[] lastMatchs = null;

		if(nowMatchs==null)
		{
			nowMatchs = new GameObject[matchNum];
		}else{ // 전 경기들은 delete 대신 다음 경기에 입력됨..
			lastMatchs = new GameObject[nowMatchs.Length];
			for(int i=0; i<nowMatchs.Length; i++) lastMatchs[i] = nowMatchs[i];
			nowMatchs = new GameObject[matchNum];
		}
		
		
		for(int i=0; i<matchNum; i++)
		{
			nowMatchs[i] = Instantiate(matchPrefab) as GameObject;
			nowMatchs[i].transform.parent = parentObj.transform;
			nowMatchs[i].transform.localScale = new Vector3(1, 1, 1);
			
			Vector3 targetPos = firstObjPos;
			targetPos.y += gapY*i;
			// Each match starts 500 units left of its slot so the tween further down can slide it
			// in.
			targetPos.x -= 500f;
			nowMatchs[i].transform.localPosition = targetPos;
		}
		
		// data 입력..
		if( mode == Bet_Tournement_sceneManager.MODE.ROUND_OF_16 )
		{
			print("here");
			
			// slot들 bet_country32 에서
			GameObject[] allCountrys = new GameObject[32];
			// Each match takes two slots, so these 16 countries fill exactly 8 matches; a larger
			// matchNum would index past this array.
			GameObject[] nowTournamentCountry = new GameObject[16];
			for(int i=0; i<32; i++)
			{
				allCountrys[i] = country32.GetComponent<AllCountrys>().nations[i].gameObject;
			}
			
			for(int i=0; i<nowTournamentCountry.Length; i++)
			{
				for(int j=0; j<allCountrys.Length; j++)
				{
					// Slot i gets the nation whose treeNum equals i; if two nations share a number
					// the later one wins, and a number no nation has leaves the slot null.
					if(allCountrys[j].GetComponent<TeamRecord>().treeNum == i)
					{
						nowTournamentCountry[i] = allCountrys[j];
					}
				}
			
			}
			
			int index = 0;
			for(int i=0; i<nowMatchs.Length; i++)
			{
				nowMatchs[i].GetComponent<matchManager>().countrys[0].GetComponent<Tournament_countryManager>().country = 
					nowTournamentCountry[index];
				index++;

				nowMatchs[i].GetComponent<matchManager>().countrys[1].GetComponent<Tournament_countryManager>().country = 
					nowTournamentCountry[index];
				index++;
			}
		}
		

		// Qf, sf..
		if( mode != Bet_Tournement_sceneManager.MODE.ROUND_OF_16 )
		{
			// Match i takes the winners of previous matches 2i and 2i+1, so match 1 pairs the
			// winners of matches 2 and 3, and the previous round needs twice as many matches.
			int index = 0;
			for(int i=0; i<nowMatchs.Length; i++)
			{
				matchManager nowMatch = nowMatchs[i].GetComponent<matchManager>();

				nowMatch.countrys[0].GetComponent<Tournament_countryManager>().country
					= lastMatchs[index].GetComponent<matchManager>().winTeam;
				index++;
				
				nowMatch.countrys[1].GetComponent<Tournament_countryManager>().country
					= lastMatchs[index].GetComponent<matchManager>().winTeam;
				index++;
			}
		}

		
		// 국가들 확정지었으니 국기/국가 세팅....
		for(int i=0; i<nowMatchs.Length; i++)
		{
			for(int j=0; j<2; j++)
			{
				Tournament_countryManager countryManager
					= nowMatchs[i].GetComponent<matchManager>().countrys[j].GetComponent<Tournament_countryManager>();
				
				// Every slot's country must be set by this point, or reading its components
				// throws.
				countryManager.label_counryName.text = countryManager.country.GetComponent<CountryODD>().name3;
				countryManager.label_score.text = string.Empty;
				countryManager.spriteFlag.spriteName = countryManager.country.GetComponent<JNation>().NationCode;
			}
		}
		
		
		// Move these objects
		yield return null;
		// After a one-frame wait, the new matches tween one by one, 0.15 s apart, from their
		// offset to local x 0; in later rounds the previous column first moves to x 480 and stays
		// in the scene rather than being destroyed.
		if(mode == Bet_Tournement_sceneManager.MODE.ROUND_OF_16)
		{
			for(int i=0; i<nowMatchs.Length; i++)
			{
				LeanTweenJ.Move_local_x(nowMatchs[i].gameObject, -0, 1f, LeanTweenType.easeInOutSine);
				yield return new WaitForSeconds(0.15f);
			}
		}else{
			
			// last matchs move right....
			for(int i=0; i<lastMatchs.Length; i++)
			{
				LeanTweenJ.Move_local_x(lastMatchs[i].gameObject, 480, 1f, LeanTweenType.easeInOutSine);
				yield return new WaitForSeconds(0.15f);
			}
			
			for(int i=0; i<nowMatchs.Length; i++)
			{
				LeanTweenJ.Move_local_x(nowMatchs[i].gameObject, -0, 1f, LeanTweenType.easeInOutSine);
				yield return new WaitForSeconds(0.15f);
			}
		}
		
		yield return null;
	}


	public IEnumerator IEnum_setRound_Result()
	{
		GameSimulation gs = new GameSimulation();
		
		for(int i=0; i<nowMatchs.Length; i++)
		{
			GameObject country1 = nowMatchs[i].GetComponent<matchManager>().countrys[0].GetComponent<Tournament_countryManager>().country;
			GameObject country2 = nowMatchs[i].GetComponent<matchManager>().countrys[1].GetComponent<Tournament_countryManager>().country;		
			
			// A draw triggers a second goOneGame call, with 4 instead of 5, half the time:
			// Random.Range(0,10) returns 0 to 9 and only 0 to 4 pass. The scores shown are
			// whatever lastGame_goal holds after the last call.
			gs.goOneGame(country1.GetComponent<TeamRecord>(),
			             country2.GetComponent<TeamRecord>(), 5);
			if(gs.result == GameSimulation.RESULT.DRAW)
				if(Random.Range(0,10)<5)
					gs.goOneGame(country1.GetComponent<TeamRecord>(),
					             country2.GetComponent<TeamRecord>(), 4);
			
			int score1 = country1.GetComponent<TeamRecord>().lastGame_goal;
			int score2 = country2.GetComponent<TeamRecord>().lastGame_goal;
			
			nowMatchs[i].GetComponent<matchManager>().countrys[0].GetComponent<Tournament_countryManager>().label_score.text
				= score1.ToString();

			nowMatchs[i].GetComponent<matchManager>().countrys[1].GetComponent<Tournament_countryManager>().label_score.text
				= score2.ToString();
			
			yield return new WaitForSeconds(0.5f);
			
			matchManager nowMatch = nowMatchs[i].GetComponent<matchManager>();
			
			if(score1 > score2)
			{
				nowMatch.countrys[0].GetComponent<Tournament_countryManager>()
					.sprite_greenCircle.gameObject.SetActiveRecursively(true);
				
					nowMatch.winTeam 
					= nowMatch.countrys[0].GetComponent<Tournament_countryManager>().country;
			
			}else if(score1 < score2)
			{
				nowMatch.countrys[1].GetComponent<Tournament_countryManager>()
					.sprite_greenCircle.gameObject.SetActiveRecursively(true);
				
					nowMatch.winTeam 
					= nowMatch.countrys[1].GetComponent<Tournament_countryManager>().country;
			
			}else
			{
				
				// Integer Random.Range excludes its upper bound, so this yields -99 to 92; 99 of
				// those 192 values are negative, giving the first team about a 51.6% chance to
				// take the tie. Either winner also gets the labelPSO marker.
				int randoms = Random.Range(-99, 93) ;
				if(randoms <0)
				{
					
					nowMatchs[i].GetComponent<matchManager>().countrys[0].GetComponent<Tournament_countryManager>()
						.sprite_greenCircle.gameObject.SetActiveRecursively(true);
					nowMatchs[i].GetComponent<matchManager>().countrys[0].GetComponent<Tournament_countryManager>()
						.labelPSO.SetActiveRecursively(true);
					
					nowMatch.winTeam 
						= nowMatch.countrys[0].GetComponent<Tournament_countryManager>().country;
					
				}else{
					
					nowMatchs[i].GetComponent<matchManager>().countrys[1].GetComponent<Tournament_countryManager>()
						.sprite_greenCircle.gameObject.SetActiveRecursively(true);
					nowMatchs[i].GetComponent<matchManager>().countrys[1].GetComponent<Tournament_countryManager>()
						.labelPSO.SetActiveRecursively(true);

					
					nowMatch.winTeam 
						= nowMatch.countrys[1].GetComponent<Tournament_countryManager>().country;
					
				}
				
			};
			
			yield return new WaitForSeconds(0.2f);
		}
		yield return null;
	}
	
	
	/// <summary>
	/// Returns true when any current match's winTeam is the same object as the bet_country of the
	/// User on the "0_user" object.
	/// </summary>
	public bool isMycountry_win()
	{
		
		User userScript =  GameObject.Find("0_user").GetComponent<User>();

		for(int i=0; i<nowMatchs.Length; i++)
		{
			if( nowMatchs[i].GetComponent<matchManager>().winTeam
				== userScript.bet_country)
			{
				return true;
			}
		}
		return false;
	}


	

	//--- 필요하면 쓰자 ㅡㅡ --
	public IEnumerator BG_winEffect(GameObject bgObj)
	{
		// Loops until the coroutine is stopped, calling PlayAni_color with 0.25 and 1.0 in one
		// order and then the other, each call followed by a 1.3 s wait, so one cycle takes 2.6 s.
		while(true)
		{
			JAlphaAni.instance.PlayAni_color(bgObj.GetComponent<UIWidget>(), 0.25f, 1.0f, 1.2f, true, true, true );
			yield return new WaitForSeconds(1.3f);
			JAlphaAni.instance.PlayAni_color(bgObj.GetComponent<UIWidget>(), 1.0f, 0.25f, 1.2f, true, true, true );
			yield return new WaitForSeconds(1.3f);


		}
	}
}
