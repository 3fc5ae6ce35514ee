/*
 * Holds the label that a notice object shows, set in the inspector.
 */
using UnityEngine;

public class Bet_NoticeObj_Manager : MonoBehaviour {

	public UILabel labelStr;
}
