/*
 * Runs a tournament-betting scene as a state machine over MODE, where each press of the next
 * button either reveals the current round's results or builds the next, smaller round. Start waits
 * one frame, finds the 0_user object, sends the bet country to the poll service, then has the
 * sibling Bet_Tournement_detailFuncs component lay out the round of 16 before announcing it and
 * sliding the next button in. After each result stage, LostCheck leaves for the result scene when
 * isMycountry_win returns false. After the final, the winning team is shown and compared with the
 * bet. The canTouch_Next flag ignores presses while a step's coroutines are still running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bet_Tournement_sceneManager : MonoBehaviour {
	
	/// <summary>
	/// Onclick_next reads this to choose the step, and moves it to the next value only after that
	/// step's coroutine finishes.
	/// </summary>
	public MODE mode;
	public enum MODE{ROUND_OF_16,
						ROUND_OF_16_RESULT,
						QUARTERFINALS,
						QUARTERFINALS_RESULT,
						SEMIFINALS,
						SEMIFINALS_RESULT,
						FINAL,
						FINAL_RESULT}
	
	public GameObject country32;
	
	public GameObject matchPrefab;
	public GameObject round1Obj;
	public GameObject round2Obj;
	public GameObject round3Obj;
	public GameObject round4Obj;
	public GameObject btnNext;
	public GameObject noticeObj;
	public GameObject winnerObj;
	public UISprite Background;
	
	Bet_Tournement_detailFuncs detailFuncs;
	User user;
	/// <summary>
	/// Cleared at the start of a press and set again only after the step and its one-second pause
	/// end, so presses in between do nothing.
	/// </summary>
	bool canTouch_Next = true;
	
	// Use this for initialization
	IEnumerator Start () {
		Application.targetFrameRate = 60;
		
		yield return null;
		user = GameObject.Find("0_user").GetComponent<User>();
		// Must follow the lookup above, because Vote_poll reads user.
		Vote_poll();
		
		// The button is parked off-screen at x -500 until the first round and its notice finish,
		// then it slides to x 0.
		btnNext.transform.localPosition = new Vector3(-500, -300, 0);
		mode = MODE.ROUND_OF_16;
		
		detailFuncs = GetComponent<Bet_Tournement_detailFuncs>();
		
		// Eight matches make up the round of 16. Later rounds halve this to 4, 2 and 1 with y
		// offsets -110, -190 and -230, and pass null where this call passes country32.
		yield return StartCoroutine(detailFuncs.IEnum_setRound(8, round1Obj, -72, matchPrefab, new Vector3(0, 18, 0), mode, country32));
		yield return new WaitForSeconds(1);
		
		//Notice 
		yield return StartCoroutine(showNotice("ROUND OF 16"));
		
		//next
		LeanTweenJ.Move_local_x(btnNext, 0, 1, LeanTweenType.easeInOutSine);
		
		yield return null;
	}
	
	IEnumerator Onclick_next (GameObject btnObj) {
		if(canTouch_Next == true) { 
			// The button slides out to x 488 while the step runs and back to x 0 at the end.
			LeanTweenJ.Move_local_x(btnObj, 488, 0.5f, LeanTweenType.easeInSine);
			canTouch_Next = false;

			if(mode == MODE.ROUND_OF_16) {
				yield return StartCoroutine(detailFuncs.IEnum_setRound_Result());
				mode = MODE.ROUND_OF_16_RESULT;
			}
			else if (mode == MODE.ROUND_OF_16_RESULT) {
				// Each *_RESULT branch runs LostCheck before building the next round, so a losing
				// bet ends the tournament at that stage.
				LostCheck();//패배체크 
				yield return StartCoroutine(detailFuncs.IEnum_setRound(4, round1Obj, -72, matchPrefab, new Vector3(0, -110, 0), mode, null));
				mode = MODE.QUARTERFINALS;
				
				//Notice 
				yield return new WaitForSeconds(1);
				yield return StartCoroutine(showNotice("QUARTER FINALS"));
			}
			else if(mode == MODE.QUARTERFINALS) {
				yield return StartCoroutine(detailFuncs.IEnum_setRound_Result());
				mode = MODE.QUARTERFINALS_RESULT;
			}
			else if(mode == MODE.QUARTERFINALS_RESULT) {
				LostCheck();//패배체크 
				yield return StartCoroutine(detailFuncs.IEnum_setRound(2, round1Obj, -72, matchPrefab, new Vector3(0, -190, 0), mode, null));
				mode = MODE.SEMIFINALS;
				
				//Notice 
				yield return new WaitForSeconds(1);
				yield return StartCoroutine(showNotice("SEMI FINALS"));
			}
			
			else if(mode == MODE.SEMIFINALS) {
				yield return StartCoroutine(detailFuncs.IEnum_setRound_Result());
				mode = MODE.SEMIFINALS_RESULT;
			}
			else if(mode == MODE.SEMIFINALS_RESULT) {
				LostCheck();//패배체크 
				yield return StartCoroutine(detailFuncs.IEnum_setRound(1, round1Obj, -72, matchPrefab, new Vector3(0, -230, 0), mode, null));
				mode = MODE.FINAL;
				
				//Notice 
				yield return new WaitForSeconds(1);
				yield return StartCoroutine(showNotice("FINAL"));
			}
			else if(mode == MODE.FINAL) {
				yield return StartCoroutine(detailFuncs.IEnum_setRound_Result());
				mode = MODE.FINAL_RESULT;
				
				// Started without a yield, so the background effect runs alongside the winner
				// intro.
				StartCoroutine(detailFuncs.BG_winEffect(Background.gameObject));
				
				//intro
				LeanTweenJ.Move_local_y(detailFuncs.nowMatchs[0], -40, 1, LeanTweenType.easeInOutSine);
				
				yield return new WaitForSeconds(0.5f);
				// After IEnum_setRound(1, ...), nowMatchs[0] is the single final match, and its
				// winTeam is the champion.
				GameObject winCountry = detailFuncs.nowMatchs[0].GetComponent<matchManager>().winTeam;
				winnerObj.GetComponent<WinnerManager>().setWinner(winCountry.GetComponent<JNation>());
				LeanTweenJ.Move_local_x(winnerObj, 0, 1, LeanTweenType.easeOutSine);
				yield return new WaitForSeconds(2);
			}
			else if(mode == MODE.FINAL_RESULT) {
				GameObject winCountry = detailFuncs.nowMatchs[0].GetComponent<matchManager>().winTeam;
				// The check compares GameObject references, so WIN_CUP is set only when the bet
				// object is the same object as the winning team.
				if(user.bet_country == winCountry) {
					user.result = User.RESULT.WIN_CUP;
				}
				else {
					user.result = User.RESULT.LOSE;
				}
					
				Resources.UnloadUnusedAssets();
				Application.LoadLevel("4_Result");
			}
			
			// Every branch ends with this one-second pause before the button returns and presses
			// are accepted again.
			yield return new WaitForSeconds(1);
			LeanTweenJ.Move_local_x(btnObj, 0, 0.5f, LeanTweenType.easeOutSine);
			canTouch_Next = true;
		}
		
		yield return null;
	} 
	
	IEnumerator showNotice(string str)
	{
		noticeObj.GetComponent<Bet_NoticeObj_Manager>().labelStr.text = str;
		LeanTweenJ.Move_local_y(noticeObj, 0, 1, LeanTweenType.easeOutSine);
		// The notice slides in to y 0 and stays about 0.4 s after its 1 s tween. It then slides up
		// to y 888, so callers wait about 2.4 s in total.
		yield return new WaitForSeconds(1.4f);
		LeanTweenJ.Move_local_y(noticeObj, 888, 1, LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds(1f);
	}
	
	void Vote_poll()
	{
		// The poll item is the bet country's nation code.
		string pollStr = user.bet_country.GetComponent<JNation>().NationCode;
		string userId = user.ID;
		// An empty ID is sent as the literal text "Nothing".
		if(userId == string.Empty) {
			userId = "Nothing";
		}
		// Both fields are set on pollNetwork before its update coroutine starts.
		GetComponent<pollNetwork>().userId = userId;
		GetComponent<pollNetwork>().pollItem = pollStr;
		StartCoroutine(GetComponent<pollNetwork>().IEnum_updatePoll());
	}
	
	void OnClick_back()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("0_Title");
	}
	
	void LostCheck()
	{
		// On false, the result is set to LOSE and the result scene loads at once.
		if(detailFuncs.isMycountry_win() == false) {
			user.result = User.RESULT.LOSE;
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("4_Result");
		}
	}
}
