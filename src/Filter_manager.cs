/*
 * Turns a captured photo into a filtered texture and shows it as the camera scene's picture. Ready
 * must run first: it converts the input to an int pixel array, builds an edge image from a
 * grayscale copy, and converts the colours into per-pixel H, S and L arrays that every filter
 * reads. Each filter coroutine recolours those arrays, converts them back to RGB, combines the
 * result with the current edgeIMG and assigns the texture, showing loading_btn_obj meanwhile. mode
 * records the active filter, so the cartoon toggle can redraw it with or without edges.
 */
using UnityEngine;
using System.Collections;

public class Filter_manager : MonoBehaviour
{
	public enum MODE {ORIGIN , DRUNKEN , HULKY , ALIEN};
	public MODE mode;
	
	public GameObject loading_btn_obj;
	
	public Texture2D resultImg;
	
	private int height;
	private int width;
	
	private byte[,,] colorIMG;
	private int[,] colorIMGs;
	
	private byte[,] blackIMG;
	
	private byte[,] edgeIMG;
	private byte[,] origin_edgeIMG;
	
	private float[,] Hs;
	private float[,] Ss;
	private float[,] Ls;
	
	private IMGPRO_texture2D_convertor itc;
	private IMGPRO_makeGrayScale im;
	private IMGPRO_CartoonFilter icf;
	private IMGPRO_RGB_HSL irh;
	private IMGPRO_hulkyFilter ih;
	private IMGPRO_DrunkenFilter idf;
	private IMGPRO_alienFilter iaf;
	
	
	private SceneManager_camera sceneManager;
	
	public GameObject [] filterBtns;
	
	private bool is_cartoon = false;
	
	cartoon_user user;
	
	// Use this for initialization
	void Start ()
	{
		// Needs a GameObject named 0_user with a cartoon_user; main_SceneManager creates it and
		// cartoon_user keeps it across scene loads.
		user = GameObject.Find("0_user").GetComponent<cartoon_user>();
		
		itc = new IMGPRO_texture2D_convertor ();
		im = new IMGPRO_makeGrayScale ();
		icf = new IMGPRO_CartoonFilter ();
		irh = new IMGPRO_RGB_HSL ();
		
		ih = new IMGPRO_hulkyFilter();
		idf = new IMGPRO_DrunkenFilter();
		iaf = new IMGPRO_alienFilter();
		
		// SceneManager_camera must sit on the same GameObject, because its texture_takenPic
		// receives every rendered result.
		sceneManager = GetComponent<SceneManager_camera>();
	}
		
	/// <summary>
	/// Sets height and width, which every later array call relies on. Each yield return null gives
	/// up the rest of the frame, so the work is spread over several frames instead of one.
	/// </summary>
	public IEnumerator Ready (Texture2D inImg)
	{
		height = inImg.height;
		width = inImg.width;

		colorIMGs = itc.Texture2D_to_IntArray (inImg);
		im = new IMGPRO_makeGrayScale ();
		blackIMG = im.makeGrayScale (colorIMGs, height, width);

		icf.CartoonFilter (blackIMG, colorIMGs, height, width, false);
		origin_edgeIMG = icf.edgeImg;

		// The grayscale buffer and its converter are needed only for edge building and are released
		// before the HSL conversion; the next photo makes a new converter.
		blackIMG = null;
		im = null;
		
		yield return null;

		// Starts with an all-zero edge layer and keeps the built edges in origin_edgeIMG, so the
		// cartoon toggle can swap between the two.
		edgeIMG = new byte[height, width];
		
		yield return null;
		
		IMGPRO_RGB_HSL rgb_hsl = new IMGPRO_RGB_HSL ();

		rgb_hsl.RGB_to_HSL (colorIMGs, height, width);
		Hs = rgb_hsl.Hs;
		Ss = rgb_hsl.Ss;
		Ls = rgb_hsl.Ls;
		
		// Unloads unused assets and forces a collection after the large grayscale buffers are
		// dropped and the HSL arrays are built.
		Resources.UnloadUnusedAssets();
		System.GC.Collect ();
		
		yield return null;
	}
	
	/// <summary>
	/// Reports the button name, flips is_cartoon and swaps edgeIMG between the stored edges and a
	/// new all-zero array, then redraws the active mode. The filter coroutines get null, which
	/// skips their switch-back check and label changes, so the current filter is redrawn rather
	/// than turned off.
	/// </summary>
	void OnClick_cartoonFilter (GameObject btnObj)
	{
		user.Update_serverInfo_filter(btnObj.name);
		
		if (is_cartoon == false)
		{
			is_cartoon = true;
			edgeIMG = origin_edgeIMG;
		}
		else
		{
			is_cartoon = false;
			edgeIMG = new byte[height, width];
		}
		
		if(mode == MODE.ORIGIN)
		{
			StartCoroutine(OnClick_origin());
		}
		else if (mode == MODE.HULKY)
		{
			StartCoroutine(OnClick_hulkyFilter(null));
		}
		else if (mode == MODE.DRUNKEN)
		{
			StartCoroutine(OnClick_DrunkenFilter(null));
		}
		else if (mode == MODE.ALIEN)
		{
			StartCoroutine (OnClick_alienFilter (null));
		}
	}
		
	/// <summary>
	/// Draws the unmodified colours with the current edge layer. The one-frame yield after the
	/// loading object is enabled lets it be drawn before the blocking work starts.
	/// </summary>
	IEnumerator OnClick_origin()
	{
		loading_btn_obj.SetActiveRecursively( true);
		yield return null;

		mode = MODE.ORIGIN;
		
		Resources.UnloadUnusedAssets();
		
		int[,] outimg = icf.Plus_imgs (edgeIMG, colorIMGs, height, width);
		
		resultImg = itc.intArray_to_Texture2D (outimg, height, width);
		
		resultImg.Apply ();
		
		outimg = null;
		
		sceneManager.texture_takenPic.mainTexture = resultImg;
		
		loading_btn_obj.SetActiveRecursively( false);

	}
	
	//알리엔 필터
	IEnumerator OnClick_alienFilter ( GameObject btnObj)
	{
		
		// A second press on the active filter's button restores that button's label to the filter
		// name and shows the original colours; OnClick_origin sets mode to ORIGIN.
		if(mode == MODE.ALIEN && btnObj != null)
		{
			if(btnObj != null)
			{
				btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Alien";
			}
			StartCoroutine( OnClick_origin () );
			yield break;
		}
		
		loading_btn_obj.SetActiveRecursively( true);
		yield return null;
		
		mode = MODE.ALIEN;
		
		if(btnObj != null)
		{
			// Resets every filter button label to its stored name before labelling this one
			// Original, so only the active filter's button offers the way back.
			setFilters_toOriginall();
			btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Original";
			
			user.Update_serverInfo_filter(btnObj.name);
		}
		// set_AlienFilter fills outHs, outSs and outLs; these are converted to RGB, then combined
		// with edgeIMG.
		iaf.set_AlienFilter (Hs, Ss, Ls, height, width);

		

		int[,] outimg = irh.HSL_to_RGB (iaf.outHs, iaf.outSs, iaf.outLs, height, width);
		
		outimg = icf.Plus_imgs (edgeIMG, outimg, height, width);

		resultImg = itc.intArray_to_Texture2D (outimg, height, width);

		resultImg.Apply ();
		
				
		sceneManager.texture_takenPic.mainTexture = resultImg;
		
		loading_btn_obj.SetActiveRecursively( false);
		outimg = null;
		
		Resources.UnloadUnusedAssets();
	}
	
	//hulky 필터
	IEnumerator OnClick_hulkyFilter ( GameObject btnObj)
	{
		
		// Follows the same switch-back rule as the alien filter.
		if(mode == MODE.HULKY && btnObj != null)
		{
			if(btnObj != null)
			{
				btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Hulky";
			}
			StartCoroutine( OnClick_origin () );
			yield break;
		}
		
		
		loading_btn_obj.SetActiveRecursively( true);
		yield return null;
		
		mode = MODE.HULKY;
		
		if(btnObj != null)
		{
			setFilters_toOriginall();
			btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Original";
			
			user.Update_serverInfo_filter(btnObj.name);
		}
		
		// Shifts hue and raises saturation in a band (see IMGPRO_hulkyFilter), leaving Hs, Ss and
		// Ls untouched for later filters.
		ih.set_HulkyFilter(Hs, Ss, Ls, height, width);
		
		int[,] outimg = irh.HSL_to_RGB (ih.outHs, ih.outSs, ih.outLs, height, width);
		
		outimg = icf.Plus_imgs (edgeIMG, outimg, height, width);

		resultImg = itc.intArray_to_Texture2D (outimg, height, width);
		
		resultImg.Apply ();
		
		sceneManager.texture_takenPic.mainTexture = resultImg;
		
		loading_btn_obj.SetActiveRecursively(false);
		outimg = null;
		
		
		Resources.UnloadUnusedAssets();
	}
	
	IEnumerator OnClick_DrunkenFilter ( GameObject btnObj)
	{
		
		// Follows the same switch-back rule; here assets are unloaded before the filter runs
		// rather than after.
		if(mode == MODE.DRUNKEN && btnObj != null)
		{
			if(btnObj != null)
			{
				btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Drunken";
			}
			StartCoroutine( OnClick_origin () );
			yield break;
		}
		
		loading_btn_obj.SetActiveRecursively( true);
		yield return null;
		
		mode = MODE.DRUNKEN;
		
		if(btnObj != null)
		{
			setFilters_toOriginall();
			btnObj.transform.Find("Label").GetComponent<UILabel>().text = "Original";
			
			user.Update_serverInfo_filter(btnObj.name);
		}
		
		Resources.UnloadUnusedAssets();
		
		idf.set_DrunkenFilter(Hs, Ss, Ls, height, width);
		int[,] outimg = irh.HSL_to_RGB (idf.outHs, idf.outSs, idf.outLs, height, width);

		outimg = icf.Plus_imgs (edgeIMG, outimg, height, width);

		resultImg = itc.intArray_to_Texture2D (outimg, height, width);
		
		resultImg.Apply ();

		sceneManager.texture_takenPic.mainTexture = resultImg;
		
		loading_btn_obj.SetActiveRecursively( false);
	}
	
	/// <summary>
	/// Each filterBtns entry needs a child named Label with a UILabel and a FilterBtnNames
	/// component; otherwise Find or GetComponent yields null and the assignment throws.
	/// </summary>
	void setFilters_toOriginall()
	{
		int count = filterBtns.Length;
		for(int i =0 ; i < count ; i ++)
		{
			filterBtns[i].transform.Find("Label").gameObject.GetComponent<UILabel>().text = filterBtns[i].GetComponent<FilterBtnNames>().names;
		}
	}
}
