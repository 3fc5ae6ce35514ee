/*
 * Holds a public JNation array for other scripts and has no behaviour of its own.
 */
using UnityEngine;

public class JNationALL : MonoBehaviour {
	public JNation[] allNations;
}
