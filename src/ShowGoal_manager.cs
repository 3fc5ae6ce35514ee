/*
 * Holds the two score labels that showObject fills before sliding the goal panel in.
 */
using UnityEngine;

public class ShowGoal_manager : MonoBehaviour {
	public UILabel label_player1_score, label_player2_score;
}
