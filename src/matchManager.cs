/*
 * Holds a match's teams and, once decided, its winning team.
 */
using UnityEngine;

public class matchManager : MonoBehaviour {
	public GameObject[] countrys;
	public GameObject winTeam;
}
