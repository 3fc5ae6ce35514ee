using UnityEngine;

/// <summary>
/// Any escape press returns to the title scene.
/// </summary>
public class backKey_manager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("escape") )
		{		
			print("escape");
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("0_Title");
		}
	}
}
