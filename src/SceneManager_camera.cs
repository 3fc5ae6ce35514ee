/*
 * Runs the cartoon camera scene. Start shows the live JCam stream on screenObj with the mesh for
 * the camera's facing, then slides the loading cover away. Taking a picture enters PAUSED_MODE,
 * freezes the stream, captures the face camera into texture_takenPic and prepares the filters.
 * Then the play button animates the captured face, and the save, share and camera-switch buttons
 * report their names through the shared cartoon_user. Back or escape returns from a paused picture
 * to the live camera, or otherwise to the camera selection scene.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_camera : MonoBehaviour {

	public enum MODE
	{
		CAMERA_MODE,PAUSED_MODE
	}
	public MODE mode;
	public GameObject screenObj;

	public GameObject btns_take;
	public GameObject btn_change;
	public GameObject btn_filters;
	public GameObject btn_shake;
	public GameObject btn_share;

	public GameObject toggle_cartoonFilter;
	

	public Camera face_camera;

	public UITexture texture_takenPic;

	public UITexture texture_effect;

	public GameObject loadingObj;


	public GameObject shutterObj;
	public GameObject focusingObj;
	public GameObject btnBack;

	public GameObject camera_loadingObj;

	cartoon_user user;
	Texture2D saveImg;

	bool is_operating = false;
	IEnumerator Start()
	{
		// Keeps the screen from dimming while the camera runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		btnBack.SetActiveRecursively(false);

		LeanTweenJ.Move_local_y(shutterObj,645,0.1f,LeanTweenType.easeOutSine);
		
		
		texture_takenPic.gameObject.GetComponent<UITexture>().enabled = false;



		// The user object named "0_user" must carry a cartoon_user component in this scene.
		user = GameObject.Find("0_user").GetComponent<cartoon_user>();
		
		screenObj.GetComponent<MeshFilter>().mesh = user.meshFront;
		
		
		

		

		texture_effect.mainTexture = user.texutre2d_effect;



		
		yield return new WaitForSeconds(0.2f);
		
		
		
		// The stored preference asks for a camera facing. If the device opened is rear-facing, the
		// preference and the mesh switch to the back versions.
		JCam.instance.Init(user.is_cam_front,screenObj);
		
		if(JCam.instance.now_front_facing == false)
		{
			user.is_cam_front = false;
			
			JCam.instance.currentTargetObj.GetComponent<MeshFilter>().mesh  = user.meshBack;
			
			
		}

		JCam.instance.Apply_WebCamTextureToMainTexture();


		yield return new WaitForSeconds(0.5f);
		// Half a second after the stream starts, the loading cover slides up to y 810.
		LeanTweenJ.Move_local_y(camera_loadingObj,810,0.5f,LeanTweenType.easeInSine);
		
		




	}
	
	
	void Update()
	{
		if(Input.GetKeyDown("escape") )
			
		{				
			OnClick_before();
		}	



		// The captured picture is visible only while paused. The checks avoid setting enabled on
		// frames where it already matches.
		if(mode == MODE.PAUSED_MODE)
		{
			if(texture_takenPic.gameObject.GetComponent<UITexture>().enabled == false)
			{
				texture_takenPic.gameObject.GetComponent<UITexture>().enabled = true;
			}		
			
		}
		else
		{
			if(texture_takenPic.gameObject.GetComponent<UITexture>().enabled == true)
			{
				texture_takenPic.gameObject.GetComponent<UITexture>().enabled = false;
			}		
			
		}
	}




	IEnumerator Onclick_TakePic()
	{

		// The shutter slides down over 0.5 seconds while the stream is paused. The 0.51-second
		// wait lets the slide finish before the buttons change.
		mode = MODE.PAUSED_MODE;
		GameObject.Find("admanager").gameObject.GetComponent<Admanager>().is_clicked_shutter = true;
		
		texture_effect.gameObject.SetActive(false);


		LeanTweenJ.Move_local_y(shutterObj,-620,0.5f,LeanTweenType.easeOutSine);

		JCam.instance.pause_camera();		
		
		
		yield return new WaitForSeconds(0.51f);
		
		btns_take.SetActiveRecursively(false);
		btn_change.SetActiveRecursively(false);
		btn_filters.SetActiveRecursively(false);
		
		btn_filters.SetActiveRecursively(true);
		
		
		// One frame passes after the button changes, before the capture.
		yield return null;
		
		
		Texture2D outImg = J_capture.instace.Captrue_screen(face_camera,0.25f,0.9f);
		
		
		
		
		texture_takenPic.mainTexture = outImg;


		print ("torrotia k");

		
		// The shutter rises only once the filter manager has finished preparing the captured
		// image.
		yield return StartCoroutine(GetComponent<Filter_manager>().Ready(outImg));
		
		

		
		

		LeanTweenJ.Move_local_y(shutterObj,200,0.5f,LeanTweenType.easeInSine);



		texture_effect.gameObject.SetActive(true);




		yield return new WaitForSeconds(0.5f);
		
	
		LeanTweenJ.Move_local_x(toggle_cartoonFilter,-150,0.3f,LeanTweenType.easeOutSine);
		
	}



	IEnumerator Onclick_playAni(GameObject btnObj)
	{	
		// is_operating blocks further clicks while a transition runs. In the play branch it covers
		// only the 0.3-second zoom, because the shake coroutine is started but not awaited.
		if(is_operating == false)
		{	
			//play pic
			if(btnObj.GetComponent<PlayButton_manager>().mode == PlayButton_manager.MODE.PLAY)
			{
				is_operating = true;			
					btn_shake.SetActiveRecursively(true);
				
				btnObj.GetComponent<PlayButton_manager>().mode = PlayButton_manager.MODE.STOP;
				
				btnObj.transform.Find("Background").GetComponent<UISprite>().spriteName = "stop";
				
				
				focusingObj.SetActive(true);
				
				
				LeanTween.scaleX(texture_takenPic.gameObject,1.2f,0.3f);
				LeanTween.scaleY(texture_takenPic.gameObject,1.2f,0.3f);


				yield return new WaitForSeconds(0.31f);

			
				StartCoroutine(texture_takenPic.GetComponent<faceAni>().Onclick_shaking());






				// The first play enables faceAni, and later plays restart it instead.
				if(texture_takenPic.GetComponent<faceAni>().enabled == false)
				{
					texture_takenPic.GetComponent<faceAni>().enabled = true;
				}
				else
				{
					texture_takenPic.GetComponent<faceAni>().reStart();
				}			
			


				





				is_operating = false;
			}
			else//stop pic
			{
				is_operating = true;
				



				btn_shake.SetActiveRecursively(false);
				
				btnObj.GetComponent<PlayButton_manager>().mode = PlayButton_manager.MODE.PLAY;
				
				btnObj.transform.Find("Background").GetComponent<UISprite>().spriteName = "play";
				
				
				
				focusingObj.SetActive(false);
				
				
				// Stopping waits for faceAni's reback coroutine, given 0.52 and scale 1, before
				// accepting clicks again.
				yield return StartCoroutine(texture_takenPic.GetComponent<faceAni>().IEnum_reback(0.52f,new Vector3(1,1,1)) );
				is_operating = false;

				user.Update_serverInfo_ui(btnObj.name);
			}

		}
		
		
		
		yield return null;
	}


	
	IEnumerator Onclick_savePic(GameObject btnObj)
	{

		

		
		loadingObj.SetActiveRecursively(true);
		
		
		
		
		saveImg = J_capture.instace.Captrue_screen(face_camera,0.25f,0.9f);
		
		// File-time ticks give each saved picture its own name after the cartoon_ prefix.
		long nowTime = System.DateTime.Now.ToFileTimeUtc();
		
		
		yield return StartCoroutine(ScreenshotManager.JSaveExisting (saveImg.EncodeToPNG (), 
		                                                             "ACartoonCamera", "cartoon_" + nowTime.ToString (), 
		                                                             true));
		
		JToast.instance.SetToast("Picture has been saved in the gallery.",1,new Vector3(0,-100,0));
		
		loadingObj.SetActiveRecursively(false);



		user.Update_serverInfo_ui(btnObj.name);
		

	}
	


	
	IEnumerator onClick_Change_Cam(GameObject btnObj)
	{
		


		// Any running slide of the loading cover is cancelled, so the cover can be reset in place
		// and shown while the camera switches.
		LeanTween.cancel(camera_loadingObj);
		
		camera_loadingObj.transform.localPosition = new Vector3(0,70,270);
		camera_loadingObj.SetActiveRecursively(true);
		
		
		JCam.instance.Change_cam();

		
		
		
		// The preference and the mesh follow the facing of the camera that Change_cam actually
		// opened.
		if(JCam.instance.now_front_facing == true)
		{
			user.is_cam_front = true;
			JCam.instance.currentTargetObj.GetComponent<MeshFilter>().mesh  = user.meshFront;
		}
		else
		{
			user.is_cam_front = false;
			JCam.instance.currentTargetObj.GetComponent<MeshFilter>().mesh  = user.meshBack;
		}

		yield return null;

		user.Update_serverInfo_ui(btnObj.name);


		yield return new WaitForSeconds(0.5f);
		LeanTweenJ.Move_local_y(camera_loadingObj,810,0.5f,LeanTweenType.easeInSine);





	}

	
	IEnumerator OnClick_share(GameObject btnObj)
	{
		loadingObj.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(0.15f);
		
		
		
		
		
		
		
		
		saveImg = J_capture.instace.Captrue_screen(face_camera,0.25f,0.9f);
		
		// Sharing saves under the fixed name cartoon_0, then passes ScreenshotManager.lastPath to
		// img_Share_toPath on an Android Java class. The loading cover stays up for 2 more
		// seconds.
		yield return StartCoroutine(ScreenshotManager.JSaveExisting(saveImg.EncodeToPNG(),
		                                                            "ACartoonCamera","cartoon_0",false) );
		
		
		object[] param = new object[1];
		
		param[0] = ScreenshotManager.lastPath;
		
		
		AndroidJavaClass javas = new AndroidJavaClass ("com.evergreen.torrotia_android_plugin.plugins");
		javas.CallStatic ("img_Share_toPath", param);
		javas.Dispose ();
		
		
		
		yield return new WaitForSeconds(2.0f);
		
		loadingObj.SetActiveRecursively(false);

		user.Update_serverInfo_ui(btnObj.name);
	}
	
	
	
	void OnClick_before()
	{
		
		// From a paused picture, the camera is force-stopped and the scene reloads, returning to
		// live capture. From live capture, the camera is stopped and the selection scene loads.
		if(mode == MODE.PAUSED_MODE)
		{
			
			JCam.instance.Turn_off_camera_force();
			
			
			btns_take.SetActiveRecursively(true);
			btn_change.SetActiveRecursively(true);
			btn_filters.SetActiveRecursively(false);
			
			Resources.UnloadUnusedAssets();
			
			Application.LoadLevel(Application.loadedLevelName);
			
			
		}
		else
		{
			JCam.instance.Turn_off_camera();
			Resources.UnloadUnusedAssets();
			
			
			Application.LoadLevel("2_camera_select");
			
			
			
		}	
		
	}
	
	

	
}
