/*
 * Fades a notice message and its button in over 1.5 seconds after a 0.3-second delay, and returns
 * to the title scene on Next.
 */
using UnityEngine;
using System.Collections;

public class NoticeManager : MonoBehaviour {

	public UILabel msg;
	public UISprite spriteBtn;
	
	
	// Use this for initialization
	IEnumerator Start () {
		JAlphaAni.instance.SetAlpha(msg.gameObject,0);
		JAlphaAni.instance.SetAlpha(spriteBtn.gameObject,0);
		
		
		yield return new WaitForSeconds(0.3f);
		
		JAlphaAni.instance.PlayAni(msg,0,1,1.5f,"exception");
		JAlphaAni.instance.PlayAni(spriteBtn,0,1,1.5f,"exception");
		
	}
	
	
	
	void onclick_next()
	{
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("0_Title");
		
	}
}
