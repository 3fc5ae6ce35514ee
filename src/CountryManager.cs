/*
 * Holds a flag texture and a country name, both set in the inspector.
 */
using UnityEngine;

public class CountryManager : MonoBehaviour {
	public Texture2D flags;
	public string countryName;
}
