/*
 * At start, sets the object's local y to target_y_pos only when the screen's height-to-width ratio
 * is within 0.01 of condition_height / condition_width. For example, 1920 / 1080 ≈ 1.778 matches a
 * 16 by 9 condition; otherwise both ratios are only printed.
 */
using UnityEngine;

public class Position_up_manager : MonoBehaviour
{
	public float condition_height;
	public float condition_width;
	public float target_y_pos;
	// Use this for initialization
	void Start ()
	{
		float ratio = (float)  Screen.height /(float)Screen.width;
		print("ratio: " + ratio);
		
		Vector3 pos = gameObject.transform.localPosition;
		
		float sub = ratio - (condition_height / condition_width);
		
		sub = Mathf.Abs(sub);
		
		if( sub < 0.01)
		{
			pos.y = target_y_pos;
			
			gameObject.transform.localPosition = pos;
		}
		else
		{
			print(ratio);
			print(condition_height / condition_width);
		}
	}
}
