/*
 * Holds the UI references for one country entry in a tournament match.
 */
using UnityEngine;

public class Tournament_countryManager : MonoBehaviour {
	public UILabel label_counryName;
	public UILabel label_score;
	public UISprite spriteFlag;
	public UISprite sprite_greenCircle;
	public GameObject country;
	public GameObject labelPSO;
}
