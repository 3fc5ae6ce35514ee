/*
 * Holds one match result display: both flag sprites and the score label.
 */
using UnityEngine;

public class Bet_gameResult_Manager : MonoBehaviour {

    public UISprite sprite_country1;
    public UISprite sprite_country2;
    public UILabel label_score;
}
