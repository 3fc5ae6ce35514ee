/*
 * Moves an object's local position linearly to a target in a coroutine on the shared instance.
 * speed scales progress, isPausing freezes it, and isMoving is one flag shared by all moves.
 */
using UnityEngine;
using System.Collections;

public class JMove : MonoBehaviour {

	public static JMove instance;
	public int speed = 1;
	public bool isPausing;
	public bool isMoving;

	void Awake(){
		instance = this;
	}

	public void MoveLocals_Linear(GameObject go, Vector3 target, float time){
		StartCoroutine(IEnum_move(go, target, time));
	}

	IEnumerator IEnum_move(GameObject go, Vector3 target, float time){
		isMoving = true;
		Vector3 start = go.transform.localPosition;
		float t = 0;
		while(t < time){
			yield return null;
			if(!isPausing)
				t += Time.deltaTime * speed;
			go.transform.localPosition = start + (target - start) * Mathf.Min(t / time, 1f);
		}
		isMoving = false;
	}
}
