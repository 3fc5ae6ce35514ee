/*
 * A user object that survives scene loads and carries the chosen lens's meshes, effect texture,
 * name and camera side into later scenes. It also reports usage by posting a table name and an
 * item name to a stats endpoint. At start it sets 60 fps and reports a first play, with the site
 * name as a prefix for builds that are not GOOGLE.
 */
using UnityEngine;
using System.Collections;

public class cartoon_user : MonoBehaviour
{

	//안드로이드는 0
	//노멀)네이버는 1
	//노멀)슬라이드미 는 2
	//ios는 3
	public enum SITE {GOOGLE= 0 , NAVER = 1 , SLIDEME = 2 , APPLE = 3 };
	public SITE site;
	
	
	
	public  Mesh meshFront;
	public  Mesh meshBack;
	public  Mesh meshFront_ios;
	public string lensName;
	
	public bool is_cam_front = true;
	
	public Texture2D texutre2d_effect;
	
	private bool is_operating = false;

	void Awake ()
	{
		DontDestroyOnLoad( this.gameObject);
	}
	
	void Start ()
	{
		Application.targetFrameRate = 60;
		
		if(site == SITE.GOOGLE)
		Update_serverInfo_ui("firstPlay");
		else
		{
			print( site.ToString()+"_firstPlay");
			Update_serverInfo_ui(site.ToString()+"_firstPlay");
		}
			
	}
	
	
	public void Update_serverInfo_lens (string lens_name)
	{
		StartCoroutine (IEnum_update ("Lens_using_num", lens_name));
	}
	public void Update_serverInfo_filter (string item_name)
	{
		StartCoroutine (IEnum_update ("Filter_using_num", item_name));
	}
	
	public void Update_serverInfo_ui (string item_name)
	{
		StartCoroutine (IEnum_update ("ui_using_num", item_name));
	}

	IEnumerator IEnum_update (string table_name, string lens_name)
	{
		// Only one report runs at a time; a call made while another is in flight ends at once, and
		// its report is dropped.
		if(is_operating == true)
			yield break;
		
		is_operating = true;
		
		string url = "http://stats.example/phps/cartoon_camera/set_used_plus.php";
		WWWForm form = new WWWForm ();
		
		form.AddField ("table_name", table_name);
		form.AddField ("item_name", lens_name);

		WWW www = new WWW (url, form);
		
		yield return www;
				
		// is_operating is cleared only after the request finishes, so a request that never
		// completes blocks every later report.
		www.Dispose();
		
		is_operating = false;
	}
}
