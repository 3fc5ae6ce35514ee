/*
 * Shows and enables one flag list item based on its world height. Only rows near the middle react
 * to taps, and rows farther off are hidden.
 */
using UnityEngine;

public class FlagItem_manager : MonoBehaviour {

	public UISprite sprite_flag;
	public UILabel label_name;
	public UIToggle togle_slect;
	public UISprite sprite_Bg;

	void Update () {
		Vector3 pos = gameObject.transform.position;

		// Taps are accepted only within 0.8 of y = 0, a narrower band than the 2 used for
		// visibility.
		if(pos.y > -0.8 && pos.y < 0.8)
		{
			GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			GetComponent<BoxCollider>().enabled = false;
		}

		if(pos.y > -2f && pos.y < 2f)
		{
			sprite_flag.gameObject.SetActive(true);
			label_name.gameObject.SetActive(true);
			togle_slect.gameObject.SetActive(true);
		}
		else
		{
			sprite_flag.gameObject.SetActive(false);
			label_name.gameObject.SetActive(false);
			togle_slect.gameObject.SetActive(false);
		}
	}
}
