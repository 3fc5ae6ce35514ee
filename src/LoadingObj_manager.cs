/*
 * Keeps the loading circle turning by starting another two-second linear z rotation whenever the
 * circle is not tweening.
 */
using UnityEngine;

public class LoadingObj_manager : MonoBehaviour {

	public GameObject circle;

	void Update () {
		if (!LeanTween.isTweening (circle))
			LeanTweenJ.Rotate_z (circle, -720f, 2f, LeanTweenType.linear);
	}
}
