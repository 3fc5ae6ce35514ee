/*
 * Reveals every card with ShowCards and hides them all on the first OnClick_card while WAITING;
 * later clicks are ignored until ShowCards runs again.
 */
using UnityEngine;

public class CardSelector : MonoBehaviour {

	public enum STATE{
		READY, WAITING, RESULT
	}

	public STATE state = STATE.READY;
	public GameObject[] cards;

	public void ShowCards(){
		for(int i = 0; i < cards.Length; i++)
			cards[i].SetActiveRecursively(true);
		state = STATE.WAITING;
	}

	void OnClick_card(GameObject cardObj){
		if(state != STATE.WAITING)
			return;
		for(int i = 0; i < cards.Length; i++)
			cards[i].SetActiveRecursively(false);
		state = STATE.RESULT;
	}
}
