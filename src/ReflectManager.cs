/*
 * On each collision, sets the other collider's rigidbody velocity to the relative collision
 * velocity mirrored about a contact normal and scaled by reflectScale.
 */
using UnityEngine;

public class ReflectManager : MonoBehaviour {
	public float reflectScale = 1f;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		ContactPoint[] hitPoints = collision.contacts;
		
		print (collision.collider.gameObject);
		print ("velocity: " + collision.relativeVelocity);
		
		float angle = Vector3.Angle(collision.relativeVelocity, Vector3.up);
		print ("come slope: " + angle + " degrees @ ");
		
		print ("entered");
		Vector3 newVelocity = Vector3.zero;
		
		// Each contact overwrites newVelocity, so the last contact's normal decides the result;
		// with no contacts the velocity applied is zero.
		for (int i = 0 ; i < hitPoints.Length ; i++) {
			Vector3 contactNormal = hitPoints[i].normal;
			print ("normal: " + contactNormal);
			
			Debug.DrawRay(hitPoints[i].point, contactNormal, Color.red);
			float slope = Vector3.Angle(contactNormal, Vector3.up);
			Debug.Log("contact.normal slope = " + slope + " degrees @ ");
			
			// For example, relative velocity (0,-4,0) against normal (0,1,0) reflects to (0,4,0),
			// and a reflectScale of 0.5 makes it (0,2,0).
			newVelocity = Vector3.Reflect(collision.relativeVelocity, contactNormal);
			newVelocity.Scale(new Vector3(reflectScale, reflectScale, reflectScale));
		}
		
		print (newVelocity);
		GameObject hitedGameObject = collision.collider.gameObject;
		// The other collider's object must carry a Rigidbody.
		hitedGameObject.rigidbody.velocity = newVelocity;
	}
	
	
}
