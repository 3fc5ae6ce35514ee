/*
 * Holds a play button's state, which the camera scene reads and flips.
 */
using UnityEngine;

public class PlayButton_manager : MonoBehaviour {
	public enum MODE
	{
		PLAY,STOP
	}
	public MODE mode; 

}
