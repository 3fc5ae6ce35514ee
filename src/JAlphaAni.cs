/*
 * Fades NGUI widgets through the instance set in Awake. SetAlpha sets alpha at once on an object
 * and every descendant. The PlayAni methods start one coroutine per widget that moves alpha
 * linearly between two values, and PlayAni_color does the same for chosen RGB channels. PlayAni
 * skips widgets named except, and PlayAni_withTarget fades only those named target.
 */
using UnityEngine;
using System.Collections;

public class JAlphaAni : MonoBehaviour {

	public static JAlphaAni instance;

	void Awake(){
		instance = this;
	}

	public void SetAlpha(GameObject obj, float a){
		UIWidget w = obj.GetComponent<UIWidget>();
		if(w != null)
			w.alpha = a;
		for(int i = 0; i < obj.transform.childCount; i++)
			SetAlpha(obj.transform.GetChild(i).gameObject, a);
	}

	public void SetAlpha(GameObject[] objs, float a){
		for(int i = 0; i < objs.Length; i++)
			SetAlpha(objs[i], a);
	}

	public void PlayAni(UIWidget w, float from, float to, float time, string except){
		if(w.gameObject.name != except)
			StartCoroutine(IEnum_fade(w, from, to, time, false, false, false, true));
	}

	public void PlayAni(UIWidget[] ws, float from, float to, float time, string except){
		for(int i = 0; i < ws.Length; i++)
			PlayAni(ws[i], from, to, time, except);
	}

	public void PlayAni_withTarget(UIWidget[] ws, float from, float to, float time, string target){
		for(int i = 0; i < ws.Length; i++)
			if(ws[i].gameObject.name == target)
				StartCoroutine(IEnum_fade(ws[i], from, to, time, false, false, false, true));
	}

	public void PlayAni_color(UIWidget w, float from, float to, float time, bool r, bool g, bool b){
		StartCoroutine(IEnum_fade(w, from, to, time, r, g, b, false));
	}

	IEnumerator IEnum_fade(UIWidget w, float from, float to, float time, bool r, bool g, bool b, bool a){
		for(float t = 0; ; t += Time.deltaTime){
			// Once time has passed, the value is pinned to the end value and the loop stops after
			// that frame, so it lands exactly; a time of 0 applies it at once.
			float v = t < time ? from + (to - from) * t / time : to;
			Color c = w.color;
			if(r) c.r = v;
			if(g) c.g = v;
			if(b) c.b = v;
			if(a) c.a = v;
			w.color = c;
			if(t >= time)
				yield break;
			yield return null;
		}
	}
}
