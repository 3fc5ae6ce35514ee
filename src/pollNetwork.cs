/*
 * A coroutine that posts userId and pollItem as form fields ID and POLL, then prints the reply and
 * disposes the request.
 */
using UnityEngine;
using System.Collections;

public class pollNetwork : MonoBehaviour {

	public string userId, pollItem;
	string urlForPoll = "http://rankserver.example/apps/brazil_sim/update_poll.php";

	public IEnumerator IEnum_updatePoll(){
		WWWForm form = new WWWForm();
		form.AddField("ID", userId);
		form.AddField("POLL", pollItem);
		WWW www = new WWW(urlForPoll, form);
		yield return www;
		print(www.text);
		www.Dispose();
	}
}
