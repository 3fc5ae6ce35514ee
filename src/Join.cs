/*
 * Drives the sign-up panel, and Awake publishes the instance through the static instace field.
 * Show clears the nickname field and slides the panel into view. OnClick_Join validates the
 * nickname, posts it with the device identifier to the join endpoint and acts on the response
 * text. A successful join records the nickname on the persistent User object, saves it and loads
 * the ranking scene; a network error slides the panel back out.
 */
using UnityEngine;
using System.Collections;

public class Join : MonoBehaviour {
	
	public static Join instace;
	public UIInput input_ID;
	public GameObject LoadingObj;

	AES aes;

	string urlForJoin = "http://game.example/apps/brazil_sim/join.php";
	string pw = "YOUR_PASSWORD";
	
	void Awake(){
		instace = this;
	}
	
	public void Show(){
		StartCoroutine ("IEnum_show");
	}
	
	IEnumerator IEnum_show(){
		input_ID.label.text = string.Empty;
		input_ID.value = string.Empty;

		// Local y 0 is the on-screen position; IEnum_Unshow sends the panel back to 860.
		LeanTweenJ.Move_local_y (this.gameObject, 0f, 0.7f, LeanTweenType.easeOutSine);
		
		yield return null;
	}
	
	IEnumerator IEnum_Unshow(){
		LeanTweenJ.Move_local_y (this.gameObject, 860f, 0.7f, LeanTweenType.easeInSine);
		
		yield return null;
	}

	IEnumerator OnClick_Join(){

		User user = GameObject.Find("0_user").GetComponent<User>();
		string nickname = input_ID.label.text.Trim();
		print (nickname);

		Type_checker tc = new Type_checker();
		// is_pass guards each later check, so only the first failing rule clears the field and
		// shows a toast. The rules run in this order: blank, inner space, non-alphanumeric, over
		// 14, under 4. For "ab c" the space rule fires, not the alphanumeric one.
		bool is_pass = true;


		// do not type blank
		if (nickname.Trim ().Length == 0) {
			JToast.instance.SetToast("Please type your nickname", 1f, new Vector3(0,-190f,0) );
			is_pass = false;
		}
		
		// if have space
		if (tc.Is_have_space (nickname) && is_pass) {
			input_ID.label.text = string.Empty;
			input_ID.value = string.Empty;
			JToast.instance.SetToast("Please do not type space.", 1f, new Vector3(0,-190f,0) );
			is_pass = false;
		}
		
		// if nickname has characters other than alphabet and numbers
		if (!tc.Is_have_english_number_only (nickname) && is_pass){
			input_ID.label.text = string.Empty;
			input_ID.value = string.Empty;
			JToast.instance.SetToast("Please type only alphabet and numeric characters.", 1f, new Vector3(0,-190f,0) );
			is_pass = false;
		}
		
		// max exceed
		if (tc.Is_maxExceed (nickname, 14) && is_pass) {
			input_ID.label.text = string.Empty;
			input_ID.value = string.Empty;
			JToast.instance.SetToast("Nickname can not exceed 14 characters.", 1f, new Vector3(0,-190f,0) );
			is_pass = false;
		}
		
		// min bellow
		if (tc.Is_minBellow (nickname, 4) && is_pass) {
			input_ID.label.text = string.Empty;
			input_ID.value = string.Empty;
			JToast.instance.SetToast("nickname length cannot be less than 4.", 1f, new Vector3(0,-190f,0) );
			is_pass = false;
		}
		

		
		
		// Only a nickname that passed every rule reaches the server, and the loading overlay stays
		// up while the request is awaited.
		if (is_pass) {
			LoadingObj.SetActiveRecursively(true);
			WWWForm form = new WWWForm ();
			form.AddField ("ID", nickname);
			form.AddField ("UID", SystemInfo.deviceUniqueIdentifier);
			
			WWW www = new WWW (urlForJoin, form);
			yield return www;
			
			print (www.text);
			// A transport error hides the overlay and withdraws the panel. Otherwise the body is
			// searched for "success" first, then for "id exist"; any other reply only hides the
			// overlay.
			if (www.error != null) {
				JToast.instance.SetToast ("Network error!!", 1f, new Vector3 (0, -190f, 0));
				LoadingObj.SetActiveRecursively (false);
				StartCoroutine (IEnum_Unshow ());
			} else if (www.text.IndexOf ("success") != -1) {
				print ("success");

				user = GameObject.Find ("0_user").GetComponent<User> ();
				// Refresh_Infos writes these fields to PlayerPrefs and reloads them before the
				// scene switch, so the login survives the level load.
				user.ID = nickname;
				user.isLogined = true;
				user.Refresh_Infos ();
				toRanking ();
			} else if (www.text.IndexOf ("id exist") != -1) {
				print ("id exist");
				JToast.instance.SetToast ("This nickname already exists", 1f, new Vector3 (0, -190f, 0));
			}

			// Runs after every server outcome, including the error branch that has already hidden
			// the overlay.
			LoadingObj.SetActiveRecursively(false);
		}
		
		yield return null;
	}
	
	
	/// <summary>
	/// Frees unreferenced assets before loading the ranking scene.
	/// </summary>
	void toRanking(){
		Resources.UnloadUnusedAssets ();
		Application.LoadLevel("6_Ranking");
	}
}
