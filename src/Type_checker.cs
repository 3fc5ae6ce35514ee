/*
 * Holds the nickname rules used by the sign-up flow as stateless checks on a string.
 */
using UnityEngine;

public class Type_checker {
	public Type_checker(){}
	
	/// <summary>
	/// Trimming first means only inner spaces count, so " ab" passes and "a b" does not; tabs are
	/// not looked for.
	/// </summary>
	public bool Is_have_space(string str){
		str = str.Trim ();
		if (str.IndexOf(" ") != -1)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Lowercasing lets uppercase letters pass. Any character outside a-z and 0-9, such as an
	/// underscore, returns false, and an empty string returns true.
	/// </summary>
	public bool Is_have_english_number_only(string str){
		str = str.ToLower ();
		for (int i = 0; i < str.Length; i++) {
			string sub = str[i].ToString();
			
			if(sub == "a" || sub == "b" || sub == "c" || sub == "d" || sub == "e" ||
			   sub == "f" || sub == "g" || sub == "h" || sub == "i" || sub == "j" ||
			   sub == "k" || sub == "l" || sub == "m" || sub == "n" || sub == "o" ||
			   sub == "p" || sub == "q" || sub == "r" || sub == "s" || sub == "t" ||
			   sub == "u" || sub == "v" || sub == "w" || sub == "x" || sub == "y" ||
			   sub == "z" ||
			   sub == "0" || sub == "1" || sub == "2" || sub == "3" || sub == "4" ||
			   sub == "5" || sub == "6" || sub == "7" || sub == "8" || sub == "9")
				continue;
			
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Compares the trimmed length, so with maxNum 14, 14 characters pass and 15 exceed.
	/// </summary>
	public bool Is_maxExceed(string str, int maxNum){
		str = str.Trim ();
		int length = str.Length;
		MonoBehaviour.print (length + " " + maxNum);
		if (length > maxNum)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// With min 4, a trimmed length of 3 is below the minimum and 4 is not.
	/// </summary>
	public bool Is_minBellow(string str, int min){
		str = str.Trim ();
		int length = str.Length;
		if (length < min)
			return true;
		
		return false;
	}
}
