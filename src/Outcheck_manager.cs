/*
 * Disables the mesh renderer and capsule collider whenever the object's world x leaves the min_x
 * to max_x range, and enables both once it returns; the bounds themselves count as inside. Each
 * flag is checked before it is written, so a state that has not changed causes no write.
 */
using UnityEngine;

public class Outcheck_manager : MonoBehaviour {
	public float min_x;
	public float max_x;
	
	void Update () {
		Vector3 pos = this.gameObject.transform.position;
		if (pos.x < min_x || pos.x > max_x) {
			if(GetComponent<CapsuleCollider>().enabled)
				GetComponent<CapsuleCollider>().enabled = false;
			if(GetComponent<MeshRenderer>().enabled)
				GetComponent<MeshRenderer>().enabled = false;	
		}else{
			if(GetComponent<CapsuleCollider>().enabled == false)
				GetComponent<CapsuleCollider>().enabled = true;
			if(GetComponent<MeshRenderer>().enabled == false)
				GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
