/*
 * Holds an inspector-filled array of nation components, which User references through its
 * country32 field.
 */
using UnityEngine;

public class AllCountrys : MonoBehaviour {
	public JNation[] nations;  
}
