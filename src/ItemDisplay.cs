/*
 * Fills one nation card with its flag sprite, name and FIFA ranking, and keeps a reference to the
 * nation object it shows.
 */
using UnityEngine;

public class ItemDisplay : MonoBehaviour {

	public UISprite sprite;
	public UILabel label_name, label_ranking;
	public GameObject country;

	public void Set_Item(string nationCode, string title, string fifaRanking, GameObject in_country){
		sprite.spriteName = nationCode;
		label_name.text = title;
		int n = int.Parse(fifaRanking);
		// Teens take "th" through the tens-digit test, so 12 gives 12th, 22 gives 22nd and 111
		// gives 111th; fifaRanking must parse as an integer.
		string suffix = n % 100 / 10 == 1 ? "th" : n % 10 == 1 ? "st" : n % 10 == 2 ? "nd" : n % 10 == 3 ? "rd" : "th";
		label_ranking.text = "(FIFA ranking " + fifaRanking.ToString() + suffix + ")";
		country = in_country;
	}
	
}
