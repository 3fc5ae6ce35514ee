/*
 * Displays the champion's flag, using the nation code, and the object's name.
 */
using UnityEngine;

public class WinnerManager : MonoBehaviour {
	public UISprite spriteFlag;
	public UILabel labelCountry_name;
	
	public void setWinner(JNation country)
	{
		spriteFlag.spriteName = country.NationCode;
		labelCountry_name.text = country.gameObject.name;
	}
}
