/*
 * Thin wrappers that start eased LeanTween tweens. The moves go to an absolute local x or y, while
 * the rotations turn by degrees added to the current local angle.
 */
using UnityEngine;

public static class LeanTweenJ {

	public static void Move_local_x(GameObject go, float to, float time, LeanTweenType type){
		LeanTween.moveLocalX(go, to, time).setEase(type);
	}

	public static void Move_local_y(GameObject go, float to, float time, LeanTweenType type){
		LeanTween.moveLocalY(go, to, time).setEase(type);
	}

	// Turns by degrees from the current angle.
	public static void Rotate_z(GameObject go, float degrees, float time, LeanTweenType type){
		LeanTween.rotateZ(go, go.transform.localEulerAngles.z + degrees, time).setEase(type);
	}

	public static void Rotate_x(GameObject go, float degrees, float time, LeanTweenType type){
		LeanTween.rotateX(go, go.transform.localEulerAngles.x + degrees, time).setEase(type);
	}
}
