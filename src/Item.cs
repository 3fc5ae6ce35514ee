/*
 * Holds an item's name, thumbnail texture and physics material as inspector data.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	
	public string name;
	public Texture2D thumb;
	public PhysicMaterial physicMaterial;
	
}
