/*
 * Back quits the app on the title scene and loads the title scene anywhere else.
 */
using UnityEngine;

public class bet_backKey_Manager : MonoBehaviour {

	void OnClick_back()
	{
		
		
			
		if(Application.loadedLevelName =="0_Title")
		{
			Application.Quit();
		}
		else
		{
			Application.LoadLevel("0_Title");
		}
		
	}
}
