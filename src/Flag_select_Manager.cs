/*
 * Asks a user with no country yet to pick one from a popup list of all nations. Start waits one
 * frame, then builds the list and slides the popup in. If a country is already set, it destroys
 * the popup instead. The toggles act as a single choice. OK stores the choice on the shared User
 * and slides the popup away before destroying it.
 */
using UnityEngine;
using System.Collections;

public class Flag_select_Manager : MonoBehaviour {

	public GameObject popup_Flag;
	public GameObject prefab_flagItem;
	public string selected_country;
	public JNationALL all_nation;

	GameObject[] list_items;
	User user;
	// Use this for initialization
	IEnumerator Start () {
		yield return null;
		user = GameObject.Find("0_user").GetComponent<User>();

		if(user.user_country == string.Empty)
		{
			StartCoroutine(Show_flagPopup());
		}
		else
		{
			DestroyImmediate(popup_Flag);
		}
		yield return null;
	}

	

	public IEnumerator Show_flagPopup()
	{
		yield return null;

		yield return StartCoroutine(makeFlag_List());

		yield return null;

		LeanTweenJ.Move_local_y(popup_Flag,0,1,LeanTweenType.linear);
		
		
	}

	IEnumerator makeFlag_List()
	{
		int length = all_nation.allNations.Length;

		// The template is switched on so its clones start active, and switched off again once all
		// the clones exist.
		prefab_flagItem.SetActiveRecursively(true);
		
		GameObject parentObj = prefab_flagItem.transform.parent.gameObject;

		list_items = new GameObject[length];
		
		for(int i = 0;i < length ; i++)
		{
			string countryName = all_nation.allNations[i].name;

			GameObject temp = Instantiate(prefab_flagItem) as GameObject;
			
			


			temp.GetComponent<FlagItem_manager>().label_name.text = countryName;
			temp.GetComponent<FlagItem_manager>().sprite_flag.spriteName = countryName;


			temp.transform.parent = parentObj.transform;
			temp.transform.localScale = new Vector3(1,1,1);
			
			
			temp.transform.localPosition = prefab_flagItem.transform.localPosition;

			list_items[i] = temp;


			
			Vector3 pos = (temp.transform.localPosition);
			
			// Each clone sits 60 units below the one before, starting at the template's position,
			// so item 3 lands 180 below the template.
			pos.y -= 60 * i;
			
			
			temp.transform.localPosition = pos;
			
		}

		prefab_flagItem.SetActiveRecursively(false);
		yield return null;
	}



	void Onclick_toggle(GameObject toggleBtn)
	{
		int length = list_items.Length;
		
		
		for(int i = 0; i < length ; i++)
		{

			// The clicked toggle's parent item gives the country name. Every other item's toggle
			// is cleared, so only one stays checked.
			selected_country = toggleBtn.transform.parent.gameObject.GetComponent<FlagItem_manager>().label_name.text;

			if(list_items[i].GetComponent<FlagItem_manager>().togle_slect.gameObject != toggleBtn)
			{
				list_items[i].GetComponent<FlagItem_manager>().togle_slect.value = false;
			}
			
			
			
		}
	}
	
	IEnumerator OnClick_ok()
	{
		user.user_country =selected_country;

		user.Refresh_Infos();

		LeanTweenJ.Move_local_y(popup_Flag,900,1,LeanTweenType.linear);
		
		// The wait outlasts the 1-second slide, so the popup finishes moving before it is
		// destroyed.
		yield return new WaitForSeconds(1.5f);
		DestroyImmediate(popup_Flag);

	}
}
