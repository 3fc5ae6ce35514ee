/*
 * Holds the labels, flag and star of one ranking row.
 */
using UnityEngine;

public class RankingList_Item : MonoBehaviour {
	public UILabel labelRanking;
	public UILabel labelNickName;
	public UILabel labelScore;
	public UISprite spriteFlag;
	public GameObject spriteStar;
}
