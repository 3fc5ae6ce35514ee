/*
 * Holds the on-screen and exit local x positions that showObject slides a banner between.
 */
using UnityEngine;

public class moveInfo : MonoBehaviour {
	public float showX, endX;
}
