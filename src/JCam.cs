/*
 * Wraps one device camera as a scene-wide instance. Init picks a camera by facing and starts
 * streaming it. Apply_WebCamTextureToMainTexture and Change_cam put the stream on the target
 * object's material, and the stop, pause and resume methods control it. now_front_facing follows
 * the device in use. turn_on records whether the camera is meant to run, and resume_camera checks
 * it.
 */
using UnityEngine;

public class JCam : MonoBehaviour {


	public bool now_front_facing;
	public bool turn_on;
	public bool is_using_bar;
	public GameObject currentTargetObj;

	public float screenShot_startY_ratio = 0;
	public float screenShot_endY_ratio = 0;

	private WebCamTexture webCamTexture;

	public SaveInfo saveInfo;


	private bool front_facing;
	private int all_camera_num = 0, now_camera_num = 0;
	[System.Serializable]
	public class SaveInfo
	{
		public string folder;
		public string fileName_prefix;
		public string fullUrl;

		public float screenShot_startY_ratio;
		public float screenShot_endY_ratio;

		public int jpg_quality;

		public GameObject prefab_waterMark;
	}

	public static JCam instance;


	void Awake()
	{
		// Set in Awake so other scripts can reach it from their Start.
		instance = this;
	}

	void Start () {
	
	}

	public void Init(bool front,GameObject targetObj)
	{

		currentTargetObj = targetObj;
		
		
		
		string dev_name = string.Empty;
		
		WebCamDevice[] devices = WebCamTexture.devices;
		all_camera_num = devices.Length;
		
		// Takes the first device whose facing matches the request, and setting i to 9999 ends the
		// loop. If none match, the last device checked is used and now_front_facing comes from
		// that device.
		for(int i=0;i<devices.Length;i++)
		{
			
			dev_name = devices[i].name;			
			now_camera_num = i;
			
			if(devices[i].isFrontFacing == front)
			{
				now_front_facing = front;
				now_camera_num = i;
				
				dev_name = devices[i].name;
				i = 9999;
			}
			else
			{
				
				
			}
			
			
		}
		print(dev_name);
		Set_front(devices[now_camera_num]);
		
		webCamTexture = new WebCamTexture(dev_name);
		webCamTexture.Play();
		
		
		turn_on = true;


	}


	public void Apply_WebCamTextureToMainTexture()
	{
		currentTargetObj.renderer.material.mainTexture = webCamTexture;

	}

	public void Turn_on()
	{		
		webCamTexture.Play();
	}

	public void Change_cam()
	{
		webCamTexture.Stop();
		
		
		// Cycles through the devices counted by the last Init, so with two cameras the index goes
		// 0, 1, 0.
		now_camera_num++;
		
		if(now_camera_num == all_camera_num)
		{
			now_camera_num=0;	
		}
		
		WebCamDevice[] devices = WebCamTexture.devices;		
		Set_front(devices[now_camera_num]);
		
		webCamTexture = new WebCamTexture(devices[now_camera_num].name);		
		currentTargetObj.renderer.material.mainTexture = webCamTexture;
		
		webCamTexture.Play();


		int videoAngle = (int)webCamTexture.videoRotationAngle;
		
		
		print("torrotia: "+videoAngle);
		
	}

	/// <summary>
	/// Unlike Turn_off_camera_force, this also clears turn_on, so resume_camera will not restart
	/// the stream.
	/// </summary>
	public void Turn_off_camera()
	{


		if(webCamTexture != null && webCamTexture.isPlaying)
		{
			webCamTexture.Stop();
		}
		
		turn_on = false;


	}


	/// <summary>
	/// Stops the stream even when it is not playing, and leaves turn_on as it was.
	/// </summary>
	public void Turn_off_camera_force()
	{
		
		
		if(webCamTexture != null)
		{
			webCamTexture.Stop();
		}		
		
		
	}
	
	public void pause_camera()
	{
		if(webCamTexture != null && webCamTexture.isPlaying)
		{
			webCamTexture.Pause();
		}		

	}
	
	public void resume_camera()
	{
		if(webCamTexture != null && true == turn_on)
		{
			webCamTexture.Play();
		}
		
		

	}
	public bool is_this_device_has_front_cam()
	{
		
		string dev_name = string.Empty;
		
		WebCamDevice[] devices = WebCamTexture.devices;
		// Also refreshes the device count that Change_cam cycles through.
		all_camera_num = devices.Length;
		
		for(int i=0;i<devices.Length;i++)
		{
			if(devices[i].isFrontFacing == true)
			{
				return true;
			}
			
			
		}


		return false;
	}

	
	void Set_front(WebCamDevice check_webcam)
	{
		if(check_webcam.isFrontFacing)
		{
			
			now_front_facing = true;			
		}
		else
		{
			now_front_facing = false;		
		}	
	}
}
