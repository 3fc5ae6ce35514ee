/*
 * Returns this object's text in the language of the User found on the object named 0_user, which
 * is looked up again on every call.
 */
using UnityEngine;

public class JLangObj : MonoBehaviour {

	public string kor;
	public string chi;
	public string jap;
	public string eng;
	public string spa;

	User user;


	public string GetString(){
		user = GameObject.Find("0_user").GetComponent<User>();		
		
		// Korean returns kor as it is, and Japanese falls back to eng when jap is empty; every
		// other language, Spanish included, gets eng.
		switch(user.language){	
			case User.Language.Korean:			
				return kor;
			
			case User.Language.Japanese:	
				if(jap != string.Empty)
					return jap;
				else
					return eng;

			default:
				return eng;
		}		
	}

}
