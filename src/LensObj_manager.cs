/*
 * Data holder for a lens: its name, preview and effect textures, and meshes.
 */
using UnityEngine;

public class LensObj_manager : MonoBehaviour
{
	public string lensName;
	
	public Texture2D img;
	public Texture2D effectImg;
	
	public Mesh meshFront;
	public Mesh meshBack;
	public Mesh ios_meshFront;
}
