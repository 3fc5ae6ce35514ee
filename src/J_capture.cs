/*
 * Captures a horizontal band of what a given camera sees. Captrue_screen renders the camera into a
 * screen-sized RenderTexture, reads it into a full-screen texture, then copies only the rows
 * between the two height ratios into a smaller texture, which it returns. Awake stores the
 * instance in instace for access from other code.
 */
using UnityEngine;

public class J_capture : MonoBehaviour {

	public static J_capture instace;
	// Use this for initialization
	
	void Awake ()
	{
		instace = this;
	}

	public Texture2D Captrue_screen (Camera target_camera, float screenShot_startY_ratio,float screenShot_endY_ratio)
	{
		int startY = (int)( Screen.height* screenShot_startY_ratio );
		int endY = (int)( Screen.height* screenShot_endY_ratio );
		
		// Both row bounds are inclusive: on a 1000-pixel-high screen with ratios 0.1 and 0.9,
		// startY = 100, endY = 900 and newHeight = 801.
		int newHeight = endY - startY+1;
		
		Texture2D screenShot = new Texture2D(Screen.width, Screen.height , TextureFormat.RGB24, false);
		
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		
		target_camera.targetTexture = rt;
		target_camera.Render();
		
		RenderTexture.active = rt;
		Resources.UnloadUnusedAssets();
		
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
		
		// Unbinds the camera and the active render target before destroying rt, so neither keeps
		// pointing at a destroyed texture.
		target_camera.targetTexture = null;
		RenderTexture.active = null;
		Destroy(rt);
		
		Texture2D croppedTexture = new Texture2D( Screen.width,newHeight, TextureFormat.RGB24, false );
		
		int outsideIndex = 0;
		
		Color tempColor = Color.black;
		
		// Texture rows count from the bottom, so ratio 0 is the bottom edge of the screen; copied
		// rows are packed from row 0 of the cropped texture upward.
		for(int i=0;i< Screen.height ;i++)
		{
			if(i>=startY && i <= endY)
			{
				for(int j=0;j<Screen.width ;j++)
				{
					tempColor = screenShot.GetPixel(j,i);
					croppedTexture.SetPixel(j,outsideIndex,tempColor);
				}
				outsideIndex ++;
			}
			
		}
		
		// The cropped texture replaces the full capture, which is destroyed; Apply uploads the set
		// pixels before returning.
		Destroy(screenShot);
		screenShot = croppedTexture;
		screenShot.Apply();
		
		
		return screenShot;
		
	}
}
