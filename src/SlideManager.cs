/*
 * Builds a horizontal carousel of nation cards and steps through it with left and right handlers.
 * Index points at the card in view, and that nation is reported to the bet manager. SetItems must
 * run first: it clones the grid's first child once per nation, starting from the last country
 * remembered in PlayerPrefs, then destroys the template and lays the cards out. Steps are ignored
 * while the grid is still tweening, which keeps Index and the grid position in step.
 */
using UnityEngine;

public class SlideManager : MonoBehaviour {
	public GameObject Grid;
	public int width_Interval;
	public int Index;
	public Bet_selectManager manager;

	public JNation[] nations;
	GameObject[] displayItems;

	public void SetItems(JNation[] inNations){
		nations = inNations;

		int length = nations.Length;
		GameObject go = Grid.transform.GetChild (0).gameObject;
		displayItems = new GameObject[length];

		// The name defaults to "Algeria" when no last country is stored, and the nation with that
		// name is rotated to the front.
		string lastCountry = PlayerPrefs.GetString ("last_country", "Algeria");
		nations = ReOrdering (nations, lastCountry);
		for (int i = 0; i < length; i++) {
			displayItems[i] = Instantiate (go) as GameObject;
			displayItems[i].transform.parent = Grid.transform;
			displayItems[i].transform.localPosition = new Vector3 (0, 0, 0);
			displayItems[i].transform.localScale = new Vector3 (1, 1, 1);

			string code = nations [i].NationCode;
			string title = nations[i].name;
			// Each nation's object must also carry a CountryODD component.
			int fifaRanking = nations[i].gameObject.GetComponent <CountryODD> ().fifaRanking;
			displayItems[i].GetComponent <ItemDisplay>().Set_Item(code, title, fifaRanking.ToString(), nations[i].gameObject);
		}
		DestroyImmediate (go);

		Grid.GetComponent <UIGrid>().Reposition ();
		manager.SetOdd_Info (nations [Index].gameObject);
		// Refresh applies the scroll panel scaling again now that the cards exist.
		Jstrech.instance.Refresh ();
	}
	
	void Onclick_left(){
		if (LeanTween.isTweening (Grid))
			return;
		
		Index --;
		
		// Stepping left past the first card wraps Index to the last card and shifts every card by
		// -11200 local x before the grid moves.
		if (Index < 0) {
			Index = nations.Length -1;
			move_displayItems_localX(0, nations.Length -1, -11200);
		}
		
		Vector3 gridPos = Grid.transform.localPosition;
		// The step is multiplied by the grid's own x scale, converting grid-local spacing into the
		// parent space the tween moves in.
		float changeRatio = Grid.transform.localScale.x;
		
		LeanTweenJ.Move_local_x (Grid, gridPos.x + (width_Interval*changeRatio), 0.15f, LeanTweenType.easeInOutSine);
		manager.SetOdd_Info (nations [Index].gameObject);
	}
	
	void Onclick_right(){
		if (LeanTween.isTweening (Grid))
			return;
		
		Index ++;
		if (Index >= nations.Length) {
			Index = 0;
			move_displayItems_localX(0, nations.Length -1, 11200);
		}
		Vector3 gridPos = Grid.transform.localPosition;
		float changeRatio = Grid.transform.localScale.x;
		LeanTweenJ.Move_local_x (Grid, gridPos.x - (width_Interval*changeRatio), 0.15f, LeanTweenType.easeInOutSine);
		manager.SetOdd_Info (nations [Index].gameObject);
	}

	void move_displayItems_localX(int startIdx, int endIdx, int howMany){
		for(int i = startIdx ; i <= endIdx ; i ++){
			Vector3 changedPos = displayItems[i].transform.localPosition;
			changedPos.x = changedPos.x + howMany;
			displayItems[i].transform.localPosition = changedPos;
		}
	}

	/// <summary>
	/// Rotates the array so the last nation named firstCountry leads: [A,B,C,D] with C gives
	/// [C,D,A,B]. With no match, FirstIndex stays 0 and the order is unchanged.
	/// </summary>
	JNation[] ReOrdering(JNation[] inNations, string firstCountry){
		int length = inNations.Length;
		JNation[] changedNations = new JNation[length];
		
		int FirstIndex = 0;
		for (int i = 0; i < length; i++) {
			if(inNations[i].name == firstCountry)
				FirstIndex = i;
		}
		
		for (int i = 0; i < length; i++) {
			changedNations[i] = inNations[FirstIndex];
			FirstIndex ++;
			if(FirstIndex == length)
				FirstIndex = 0;
		}
		
		return changedNations;
	}
}
