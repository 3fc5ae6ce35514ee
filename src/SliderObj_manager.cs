/*
 * Shows lenses in the selection scene and steps through them. The right and left handlers shake
 * faceRoot, move nowIndex by one and call Set_infos. Set_infos wraps the index around the lens
 * list, saves it under LAST_LENS_I, copies it to the scene manager's currentIndex, and updates the
 * preview image, the title label and the user's lensName. setIni does the same display update for
 * the starting lens.
 */
using UnityEngine;
using System.Collections;

public class SliderObj_manager : MonoBehaviour {

	public UILabel labelTitle;
	
	public GameObject tex;
	private GameObject temp_tex;

	public GameObject faceRoot;
	
	
	Select_sceneManager sceneManager;
	
	private int nowIndex = 0;

	private bool is_operating = false;
	
	// Use this for initialization
	void Start ()
	{
		// Reads the same saved index as Select_sceneManager, so both start on the same lens.
		nowIndex = PlayerPrefs.GetInt("LAST_LENS_I" , 0);
		sceneManager = GameObject.Find("0_SceneManager").GetComponent<Select_sceneManager>();
		
	}
	
	
	public void setIni ( Texture2D img , string name)
	{
		GameObject.Find("0_user").GetComponent<cartoon_user>().lensName = name;
		tex.GetComponent<UITexture>().mainTexture = img;
		labelTitle.text = name;
	}
	
		
	IEnumerator OnClick_right()
	{
		if(is_operating == false)
			iTween.ShakePosition(faceRoot, new Vector3(.05f, .05f, .05f), 1.0f);
		
		GameObject target = tex;
		GameObject[] lensObj = sceneManager.lensObj;

		if(is_operating == false)
		{
			is_operating = true;
			nowIndex +=1;
			Set_infos(target , lensObj , nowIndex );
			is_operating = false;
		}
		
		
		
		yield return null;
	}
	IEnumerator OnClick_left()
	{
		
		if(is_operating == false)
			iTween.ShakePosition(faceRoot, new Vector3(.05f, .05f, .05f), 1.0f);
		
		GameObject target = tex;
		GameObject[] lensObj = sceneManager.lensObj;
		
		if(is_operating == false)
		{
			is_operating = true;
			nowIndex -=1;
			Set_infos(target , lensObj , nowIndex );
			is_operating = false;
		}
		
		
		yield return null;
	}

	
	/// <summary>
	/// Wraps once in either direction: with 5 lenses, index -1 becomes 4 and index 5 becomes 0.
	/// nowIndex is set too, so the next step continues from the wrapped value.
	/// </summary>
	void Set_infos(  GameObject targegTex ,  GameObject [] lensObj ,int index )
	{
		if(index <0)
		{
			index = lensObj.Length - 1;
			nowIndex = index;
		}
		if(index >= lensObj.Length)
		{
			index = 0;
			nowIndex = index;
		}
		
		PlayerPrefs.SetInt("LAST_LENS_I", index );	

		
		sceneManager.currentIndex = nowIndex;
		
		//받을인덱스.
		targegTex.GetComponent<UITexture>().mainTexture = lensObj[index].GetComponent<LensObj_manager>().img;
		labelTitle.text = lensObj[index].GetComponent<LensObj_manager>().lensName;
		
		GameObject.Find("0_user").GetComponent<cartoon_user>().lensName = labelTitle.text;
	}
	
	/// <summary>
	/// Clones tex under the same parent with the same scale and name, at local x = x with tex's y
	/// and z.
	/// </summary>
	GameObject DuplicateObj_setPos (int x)
	{
		GameObject tempObj = Instantiate (tex) as GameObject;
		tempObj.transform.parent = tex.transform.parent;
		tempObj.transform.localScale = tex.transform.localScale;
		
		Vector3 pos = tex.transform.localPosition;
		
		pos.x = x;
		
		tempObj.transform.localPosition = pos;
		tempObj.name = tex.name;
		
		return tempObj;
		
	}
}
