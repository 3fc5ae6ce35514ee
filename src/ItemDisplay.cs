using UnityEngine;

public class ItemDisplay : MonoBehaviour {

	public UISprite sprite;
	public UILabel label_name, label_ranking;
	public GameObject country;

	/// <summary>
	/// nationCode doubles as the sprite name, so an atlas sprite with that name must exist.
	/// </summary>
	public void Set_Item(string nationCode, string title, string fifaRanking, GameObject in_country){
		sprite.spriteName = nationCode;
		label_name.text = title;
		label_ranking.text = "(FIFA ranking " + fifaRanking.ToString() + "th)";
		country = in_country;
	}
	
}
