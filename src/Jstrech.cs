/*
 * Stretches its object horizontally so a layout built for a 480 by 854 portrait screen matches the
 * actual screen's aspect ratio, then counter-scales tagged scroll panels. Awake publishes a static
 * instance, so other scripts can call Refresh after they create new panels.
 */
using UnityEngine;

public class Jstrech : MonoBehaviour {
	
	float widthOrgin, heightOrgin;
	float widthTarget, heightTarget;
	float originRatio, targetRatio;
	
	public static Jstrech instance;
	
	void Awake(){
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		print ("Start");
		widthOrgin =  480f;
		heightOrgin = 854f;
		
		widthTarget = Screen.width;
		heightTarget = Screen.height;
		
		originRatio = widthOrgin / heightOrgin;
		targetRatio = widthTarget / heightTarget;
		
		// Only x changes, multiplied by targetRatio/originRatio. On a 1536x2048 screen the ratio
		// is 0.75 against about 0.562, so x grows by about 1.334.
		gameObject.transform.localScale = new Vector3 (transform.localScale.x/originRatio*targetRatio, transform.localScale.y, transform.localScale.z);
		
		Refresh ();
	}
	
	public void Refresh(){
		print ("Refresh for scrollBar");
		widthOrgin =  480f;
		heightOrgin = 854f;
		
		widthTarget = Screen.width;
		heightTarget = Screen.height;
		
		originRatio = widthOrgin / heightOrgin;
		targetRatio = widthTarget / heightTarget;
		
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("UIPanel_scroll");
		print (objs.Length);
		for (int i = 0; i < objs.Length; i++) {
			// Only panels still at unit scale are adjusted, so repeated calls skip panels already
			// handled. With m as this object's x scale, the panel's x becomes 1/m and its first
			// child's x becomes m.
			if(objs[i].transform.localScale == new Vector3(1f,1f,1f)){				
				float modifiedScale = this.gameObject.transform.localScale.x;

				//resize upper object
				objs[i].transform.localScale = new Vector3 (1f/modifiedScale, 1f, 1f);
				
				//resize under object of upper object
				GameObject subGo = objs[i].transform.GetChild(0).gameObject;
				subGo.transform.localScale = new Vector3(modifiedScale, 1f, 1f);
			}
		}
	}
}
