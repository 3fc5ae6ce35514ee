/*
 * Idles a face object with two concurrent loops. One tweens local y between startY and endY while
 * scaling y between start_scale and end_scale; the other jitters local x to random offsets right,
 * then left, of its starting x. Setting is_stop ends both loops at their next check. The
 * left-right loop then waits and tweens the object back to its remembered position and unit scale,
 * and reStart clears the flag and starts both loops again.
 */
using UnityEngine;
using System.Collections;

public class faceAni : MonoBehaviour
{
	public float aniTime = 0.5f;
	

	
	public float startY = 0;
	public float endY = 0;
	
	public int leftX = -6;
	public int rightX = 6;
	
	public float start_scale = 0.9f;
	public float end_scale = 1.0f;

	
	private Vector3 oriPos;
	public bool is_stop;
	
	// Use this for initialization
	void Start ()
	{
		StartCoroutine(Face_updown_ani());
		StartCoroutine(Face_leftRight_ani());
	}
	public void reStart ()
	{
		is_stop = false;
		StartCoroutine(Face_updown_ani());
		StartCoroutine(Face_leftRight_ani());
	}
	
	/// <summary>
	/// oriPos is captured when Face_updown_ani starts, so the object returns to where it stood at
	/// the last start or restart.
	/// </summary>
	public IEnumerator IEnum_reback( float waitTime , Vector3 oriScale )
	{
		is_stop = true;
		
		yield return new WaitForSeconds(waitTime);
		
		LeanTweenJ.Move_local_y(gameObject, oriPos.y, 0.4f , LeanTweenType.linear );
		LeanTweenJ.Move_local_x(gameObject, oriPos.x, 0.4f , LeanTweenType.linear );

		LeanTween.scaleY(gameObject,  oriScale.y , 0.4f );
		LeanTween.scaleX(gameObject,  oriScale.x , 0.4f );

		yield return new WaitForSeconds(.4f);
		
	}
	
	IEnumerator Face_updown_ani ()
	{
		// Each half-cycle waits aniTime plus 0.025 s so the tween has finished before the next one
		// is issued.
		oriPos = gameObject.transform.localPosition;
		while(true)
		{
			if(is_stop == true)
			break;
			
			
			LeanTweenJ.Move_local_y(gameObject, startY , aniTime , LeanTweenType.easeInOutSine );
			LeanTween.scaleY(gameObject, start_scale ,aniTime );
			yield return new WaitForSeconds(aniTime + .025f );
			
			if(is_stop == true)
			break;
			
			LeanTweenJ.Move_local_y(gameObject, endY , aniTime , LeanTweenType.easeInOutSine );
			LeanTween.scaleY(gameObject, end_scale ,aniTime );
			yield return new WaitForSeconds(aniTime + .025f );
			
		}
	}
	
	IEnumerator Face_leftRight_ani ()
	{
		// Offsets are taken from this captured position, not the current one, so repeated jitter
		// stays centred and does not drift.
		Vector3 pos = gameObject.transform.localPosition;
		int randoms = -1;
		while(true)
		{
			if(is_stop == true)
			break;
			
			// The integer Random.Range excludes its upper bound: with rightX = 6 the offset is 0
			// to 5, and with leftX = -6 the next one is -6 to -1.
			randoms = Random.Range(0 , rightX );
			
			LeanTweenJ.Move_local_x(gameObject, pos.x + randoms , 0.3f , LeanTweenType.easeInOutSine );
			
			yield return new WaitForSeconds(0.325f);
			
			if(is_stop == true)
			break;
			
			randoms = Random.Range(leftX , 0);
			
			LeanTweenJ.Move_local_x(gameObject, pos.x + randoms , 0.3f , LeanTweenType.easeInOutSine );
			
			yield return new WaitForSeconds(0.325f);
			
		}
		
		// Only this loop triggers the return, after waiting 0.325 s plus aniTime; unit scale is
		// passed in rather than a remembered one.
		StartCoroutine(IEnum_reback( 0.325f + aniTime , new Vector3 (1.0f, 1.0f, 1.0f) ) );
		yield return null;
	}
	
	public IEnumerator Onclick_shaking()
	{
		print("Shaking");
		
		GameObject Faceroot = GameObject.Find("Faceroot");
		
		iTween.ShakePosition(Faceroot, new Vector3(.05f, .05f, .05f), 2.0f);
		
		yield return null;
	}

}
