using UnityEngine;
using System.Collections;

public class main_SceneManager : MonoBehaviour
{
	public GameObject bgObj;

	public GameObject user_prefab;
	public GameObject titleObj;
	public GameObject faceRoot;
	
	public GameObject admanager_prefab;
	
	cartoon_user user;
	
	IEnumerator  Start ()
	{
		GameObject admanager = GameObject.Find("admanager");
		if(admanager == null)
		{
			admanager = Instantiate( admanager_prefab) as GameObject;
			admanager.name = "admanager";
		}
		
		GameObject userObj = GameObject.Find("0_user");
		if(userObj == null)
		{
			userObj = Instantiate( user_prefab) as GameObject;
			
			user = userObj.GetComponent<cartoon_user>();
			user.name = "0_user";
			
		}
		else
		{
			user = userObj.GetComponent<cartoon_user>();
		}
		
		yield return new WaitForSeconds(0.3f);
		
		LeanTweenJ.Rotate_z(titleObj, -360 * 8, 2.5f , LeanTweenType.easeInSine );

		
		LeanTween.scale(titleObj , new Vector3 (1.0f, 1.0f, 1.0f)	, 2.5f );
		
		yield return new WaitForSeconds(2.6f);
		
		StartCoroutine( Onclick_shaking() );
	}
	
	void Onclick_exit()
	{
		Application.Quit();
	}
	
	void OnClick_camera()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("2_camera_select");
	}
	
	void OnClick_gallery(GameObject obj)
	{
		print("click gallery");
		Resources.UnloadUnusedAssets();
#if UNITY_EDITOR
#else	
		AndroidJavaClass test = new AndroidJavaClass("com.evergreen.torrotia_android_plugin.plugins");
		
		test.CallStatic("Call_gallery");
#endif
		user.Update_serverInfo_ui(obj.name);
		
	}
		
	IEnumerator Onclick_shaking()
	{
		print("Shaking");
		
		iTween.ShakePosition(faceRoot, new Vector3(.05f, .05f, .05f), 2.0f);
		
		yield return null;
	}
}
