using UnityEngine;

public class AI : MonoBehaviour {

	public enum MODE{
		DISABLE, ENABLE
	}

	public MODE mode = MODE.DISABLE;
	public GameObject ballObj;
	public float shootSpeed = 3f;
	public float aimX = 1f;
	GameObject shotBall;

	// Shoots each new ball once, when it is at rest.
	void Update(){
		if(mode != MODE.ENABLE || ballObj == null || ballObj == shotBall)
			return;
		if(ballObj.rigidbody.velocity.magnitude == 0){
			shotBall = ballObj;
			ballObj.rigidbody.velocity = new Vector3(Random.Range(-aimX, aimX), 0, -shootSpeed);
		}
	}
}
