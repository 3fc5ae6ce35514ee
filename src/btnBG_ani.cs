using UnityEngine;

public class btnBG_ani : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Effectively endless spin: 10000 turns over 50000 seconds, one turn every 5 seconds.
		LeanTweenJ.Rotate_z(gameObject, 360 * 10000, 50000 , LeanTweenType.linear );
	}
}
