/*
 * Runs the match as an endless turn loop after an opening camera tilt. Each turn flips between
 * attacking and defending and shows the matching banner. It then waits for the card selector's
 * result, places the players, spawns a single ball and hands it to the AI component. Next it polls
 * each frame until the ball crosses the bottom line, checks the goal box and credits the score.
 * The turn helpers come from the DetailFunc_game component, read once in Start.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_game : MonoBehaviour {
	
	public enum MODE{
		OPENING, CARDPICK, READY, PLAING, ENDING
	}
	
	public enum GAMEMODE{
		DEFFENDING, ATTACKING
	}
	
	public MODE mode = MODE.OPENING;
	public GAMEMODE gameMode = GAMEMODE.DEFFENDING;
	public int turnNum;
	
	public GameObject player1, player2;
	public GameObject cardSelector;
	public GameObject ballPrefab, ballParent;
	public float local_bottomZ;
	public float goalArea_startX, goalArea_endX, goalArea_startZ, goalArea_endZ;
	public GameObject foulObj, goalObj, attackObj, defendObj;
	
	public PhysicMaterial rubberMaterial;
	
	private DetailFunc_game detailFuncs;
	
	GameObject[] ballObj;
	
	IEnumerator Start () {
		detailFuncs = GetComponent<DetailFunc_game>();
		yield return new WaitForSeconds(1.5f);
		LeanTweenJ.Rotate_x (Camera.main.gameObject, 32f, 3f, LeanTweenType.easeOutExpo);
		yield return new WaitForSeconds(2.2f);
		yield return StartCoroutine ("startPlay");
	}
	
	IEnumerator startPlay(){
		while (true) {
			GetComponent<AI>().mode = AI.MODE.DISABLE;
			// gameMode starts as DEFFENDING, so the first turn is an attacking one, and the role
			// alternates every turn after that.
			if(gameMode == GAMEMODE.DEFFENDING){
				gameMode = GAMEMODE.ATTACKING;
				yield return StartCoroutine(detailFuncs.showObject(attackObj));
			}else{
				gameMode = GAMEMODE.DEFFENDING;
				yield return StartCoroutine(detailFuncs.showObject(defendObj));
			}

			mode = MODE.CARDPICK;
			cardSelector.GetComponent<CardSelector>().ShowCards();
			// Polls once per frame until the card selector reports RESULT.
			while(true){
				if(cardSelector.GetComponent<CardSelector>().state == CardSelector.STATE.RESULT)
					break;
				yield return null;
			}

			// READY is overwritten in the same frame, so no later frame observes it.
			mode = MODE.READY;
			mode = MODE.PLAING;

			if(gameMode == GAMEMODE.DEFFENDING)
				detailFuncs.change_playerPos(false, player1, player2, 0.87f);
			else
				detailFuncs.change_playerPos(true, player1, player2, 0.87f);

			detailFuncs.DestroyAllBall();
			// The single ball spawns at x -0.87, the first of the four spots MakeBall computes.
			detailFuncs.MakeBall(1, ballPrefab, ballParent, new Vector3(1.2f,1.2f,1.2f), new Vector3(-0.87f, -0.45f, -3.6f),0f,0.87f);
			ballObj = detailFuncs.ballObj;
			GetComponent<AI>().mode = AI.MODE.ENABLE;
			GetComponent<AI>().ballObj = ballObj[0];

			while(true){
				detailFuncs.makeRubberBall(ballObj,local_bottomZ, rubberMaterial);
				if(detailFuncs.CheckFinish_turn(local_bottomZ,ballObj)){
					print ("finish turn");
					break;
				}
				yield return null;
			}

			// Waits half a second after the turn ends before reading the goal box.
			yield return new WaitForSeconds(0.5f);
			bool is_goal = detailFuncs.isGoal(goalArea_startX, goalArea_endX, goalArea_startZ, goalArea_endZ, ballObj);
			print ("goal: " + is_goal);
			

			
			if(is_goal){
				// A goal while defending scores for player2, and a goal while attacking scores for
				// player1.
				if(gameMode == GAMEMODE.DEFFENDING)
					player2.GetComponent<player>().score ++;
				else
					player1.GetComponent<player>().score ++;

				// showObject reads both players' scores for the goal panel, so they are assigned
				// just before it runs.
				detailFuncs.player1 = player1;
				detailFuncs.player2 = player2;


				yield return StartCoroutine(detailFuncs.showObject(goalObj));
			}

			turnNum ++;

			yield return null;
		}
	}
	
	/// <summary>
	/// Reloads the current scene, which restarts from the opening tilt.
	/// </summary>
	void onClick_restart(){
		Application.LoadLevel(Application.loadedLevelName);
	}
}
