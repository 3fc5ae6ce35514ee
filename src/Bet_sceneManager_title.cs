/*
 * Runs the title scene. It makes sure a user object named "0_user" exists, moves the background
 * back and forth and blinks a touch prompt. Button clicks lead to the betting, ranking or poll
 * scenes. The start button is enabled only 1.5 seconds in, after the prompt starts blinking.
 * Starting a bet checks the user's balance first.
 */
using UnityEngine;
using System.Collections;

public class Bet_sceneManager_title : MonoBehaviour {

	public GameObject btnTouch,spriteTouch;
	public GameObject user_prefab;

	public GameObject bgObj;

	GameObject user;
	// Use this for initialization
	IEnumerator Start () {
		
		// The object is reused when already present and created from the prefab otherwise. The
		// name matters because the other scenes look the object up with GameObject.Find("0_user").
		user = GameObject.Find("0_user");
		
		if(user == null)
		{
			user = Instantiate(user_prefab) as GameObject;
			user.name = "0_user";
			
		}

		StartCoroutine("BG_Ani");


		JAlphaAni.instance.SetAlpha(spriteTouch,0);
		
		btnTouch.SetActiveRecursively(false);
			
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine("Show_touchAni");
		
		yield return new WaitForSeconds(1);
		btnTouch.SetActiveRecursively(true);
		
	}

	IEnumerator BG_Ani()
	{
		while(true)
		{

			// A new move starts only after the previous one ends. It heads 100 units to the
			// opposite side of zero over 10 seconds, so the background swings between -100 and
			// +100.
			if(false == LeanTween.isTweening(bgObj))
			{
				if(bgObj.transform.localPosition.x > 0)
				{
					LeanTweenJ.Move_local_x(bgObj,-100,10,LeanTweenType.linear);
				}
				else
				{					
					LeanTweenJ.Move_local_x(bgObj,+100,10,LeanTweenType.linear);
				}

			}

			yield return null;
		}
	}

	IEnumerator Show_touchAni()
	{
		while(true)
		{
			JAlphaAni.instance.PlayAni(spriteTouch.GetComponent<UIWidget>(),0,1,1,"exception");
			yield return new WaitForSeconds(1.2f);
			JAlphaAni.instance.PlayAni(spriteTouch.GetComponent<UIWidget>(),1,0,1,"exception");
			yield return new WaitForSeconds(1f);
		}
	}


	
	
	IEnumerator Onclick_Start()
	{
		string moneyStr = user.GetComponent<User>().money;
		// The balance is kept as a string and must parse as a whole number. At least 100 is
		// needed, which is also the smallest stake the select scene accepts.
		long money = System.Convert.ToInt64(moneyStr);
		
		if(money >= 100)
		{
			print("Touch");
			
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("1_select");
			
			
			
		}
		else
		{		
			
			JToast.instance.SetToast("Not Enough Money! \r\n\r\n Move to Recharge.",3,new Vector3(0,-75,0));
			
			yield return new WaitForSeconds(3);
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("5_Recharge");			
		}
		
		yield return null;
		
		
	}
	
	void Onclick_Rank()
	{
		
		// Users who are not logged in get the join popup instead of the ranking.
		if(user.GetComponent<User>().isLogined)
		{			
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("6_Ranking");
		}
		else
		{
			Join.instace.Show();
		}
		
		
		
	}
	
	
	
	
	void Onclcick_poll()
	{
		
		
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("7_pollSys");
		
		
	}
}
