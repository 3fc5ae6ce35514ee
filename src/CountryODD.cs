/*
 * Plain data for one nation: group, short name, rankings, ability, three kinds of betting odds and
 * a color.
 */
using UnityEngine;

public class CountryODD : MonoBehaviour {

	public string GROUP;
	public string name3;
	
	public int rank;
	public int fifaRanking;
	
	public int ability;
	public float odd_winWorldCup;
	public float odd_win_Group;
	public float odd_qualify_Group;

	public Color32 countryColor;
}
