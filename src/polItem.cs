/*
 * Holds the labels and sprites of one poll result row.
 */
using UnityEngine;

public class polItem : MonoBehaviour {
public UILabel labelRanking;
public UILabel labelCODE;
public UILabel labelCnt;
public UISprite spriteGraph;
public UISprite spriteCountry;
public UISprite spriteStar;	
}
