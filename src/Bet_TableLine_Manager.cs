/*
 * Fills one row of a standings table from the linked country. It shows a flag sprite named by the
 * nation code and the three-letter name. It also shows win, draw, loss, goal and point totals from
 * the same object's TeamRecord.
 */
using UnityEngine;

public class Bet_TableLine_Manager : MonoBehaviour {

	public CountryODD country;

	public UISprite spriteFlag;

	public UILabel CODE;
	public UILabel W;
	public UILabel D;
	public UILabel L;
	public UILabel GF;
	public UILabel GA;
	public UILabel GD;
	public UILabel PTS;
	
	
	public void set_nationInfo()
	{
		TeamRecord info= country.gameObject.GetComponent<TeamRecord>();
		
		
		string code = country.gameObject.GetComponent<JNation>().NationCode;
		
		spriteFlag.spriteName= code;
		CODE.text = country.name3;
		W.text= info.win.ToString();
		D.text= info.draw.ToString();
		L.text= info.lost.ToString();
		GF.text= info.goal1.ToString();
		GA.text= info.goal2.ToString();
		// Goal difference is goals for minus goals against. For example, 5 scored and 2 conceded
		// shows 3, and a negative result keeps its minus sign.
		GD.text= (info.goal1 - info.goal2).ToString();
		PTS.text= info.point.ToString();
	}
}
