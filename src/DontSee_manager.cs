/*
 * At start, deactivates its whole object tree when target is SEE_IN_IOS and otherwise leaves it
 * active.
 */
using UnityEngine;

public class DontSee_manager : MonoBehaviour
{
	public enum TARGET {SEE_IN_ANDROID , SEE_IN_IOS};
	public TARGET target;
	
	void Start ()
	{
		if(target == TARGET.SEE_IN_IOS)
		gameObject.SetActiveRecursively(false);
	}

}
