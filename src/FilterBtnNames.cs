/*
 * Holds a filter button's default label text, which Filter_manager writes back when labels are
 * reset.
 */
using UnityEngine;

public class FilterBtnNames : MonoBehaviour {

	public string names;
}
