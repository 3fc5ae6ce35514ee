/*
 * Flips an on/off value on each click and colors the matching label green and the other white.
 */
using UnityEngine;

public class ToggleManager : MonoBehaviour {

	public bool values;
	public UILabel labelOn, labelOff;
	void Start () {
		values=false;
	}
	
	void Update () {
	
	}
	
	void OnClick_toggle()
	{

		

		if(values)
		{
			values=false;
		}
		else
		{
			values=true;
		}
		
		
		
		if(values)
		{
			labelOn.color = new Color(0.55f,0.82f,0.55f);
			labelOff.color = new Color(1f,1f,1f);
		}
		else
		{
			labelOff.color = new Color(0.55f,0.82f,0.55f);
			labelOn.color = new Color(1f,1f,1f);
			
		}
		
	}
}
