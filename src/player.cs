/*
 * Holds a player's country object and the goal count that the turn loop increments and the goal
 * panel displays.
 */
using UnityEngine;

public class player : MonoBehaviour {
	public GameObject country;
	public int score;
}
