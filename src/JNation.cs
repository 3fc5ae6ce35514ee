/*
 * Tags a nation object with its code, which ItemDisplay uses as the flag sprite name.
 */
using UnityEngine;

public class JNation : MonoBehaviour {
	public string NationCode;
}
