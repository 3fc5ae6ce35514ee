/*
 * Runs the lens selection scene. It gathers the lens objects and shows the lens last saved under
 * LAST_LENS_I through sliderObj_manager. Going on copies that lens's meshes and effect texture to
 * the persistent user, reports the lens name and loads 3_camera; going back loads 1_main.
 */
using UnityEngine;

public class Select_sceneManager : MonoBehaviour
{
	public SliderObj_manager sliderObj_manager;
	
	public GameObject[] lensObj;
	
	
	public Texture2D texture_nothing;
	
	public int currentIndex = 0;
	
	cartoon_user user;
	
	// Use this for initialization
	void Start ()
	{
		user = GameObject.Find("0_user").GetComponent<cartoon_user>();
		currentIndex = PlayerPrefs.GetInt("LAST_LENS_I" , 0);
		
		Inis();
	}

	
	void Inis ()
	{
		lensObj = GameObject.FindGameObjectsWithTag("lensObj");
		
		int count = lensObj.Length;
		for(int i =0;i < count ; i ++)
		{
			// The tag search only fixes the count; each slot is then refilled by name, so lenses
			// must be named LensObj_1 to LensObj_N for indices to keep a stable order.
			lensObj[i] = GameObject.Find("LensObj_" + ( i + 1) );
		}
		
		LensObj_manager lens_manager = lensObj[currentIndex].GetComponent<LensObj_manager>();
		
		sliderObj_manager.setIni(lens_manager.img , lens_manager.lensName);
	}
	
	void Onclick_back()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("1_main");
	}
	void Onclick_go()
	{
		// currentIndex is kept in step by SliderObj_manager as the user browses.
		user.meshFront = lensObj[currentIndex].GetComponent<LensObj_manager>().meshFront;
		user.meshBack = lensObj[currentIndex].GetComponent<LensObj_manager>().meshBack;
		user.meshFront_ios = lensObj[currentIndex].GetComponent<LensObj_manager>().ios_meshFront;

		user.texutre2d_effect = lensObj[currentIndex].GetComponent<LensObj_manager>().effectImg;
		
		print( user.texutre2d_effect );
		
		user.Update_serverInfo_lens(user.lensName);
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("3_camera");
	}
	
}
