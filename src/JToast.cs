/*
 * Shows a message on the one shared label at a local position for some seconds. Each call numbers
 * itself, so only the latest toast hides the label.
 */
using UnityEngine;
using System.Collections;

public class JToast : MonoBehaviour {

	public static JToast instance;
	public UILabel label;
	int toastNum;

	void Awake(){
		instance = this;
	}

	public void SetToast(string msg, float seconds, Vector3 localPos){
		StartCoroutine(IEnum_toast(msg, seconds, localPos));
	}

	IEnumerator IEnum_toast(string msg, float seconds, Vector3 localPos){
		int num = ++toastNum;
		label.text = msg;
		label.gameObject.SetActive(true);
		label.transform.localPosition = localPos;
		yield return new WaitForSeconds(seconds);
		// A newer toast keeps showing.
		if(num == toastNum)
			label.gameObject.SetActive(false);
	}
}
