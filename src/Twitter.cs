/*
 * A GUI button posts a fixed status message to Twitter through TwitterSend, which sends a form
 * field named status with the credentials placed in the URL.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class Twitter : MonoBehaviour
{
	
	void OnGUI ()
	{
			//Send a tweet
		if(GUI.Button(new Rect(10, 150, 160, 40), "Twitter Send")) 
		StartCoroutine(TwitterSend ("example_user", "PASSWORD_PLACEHOLDER", "Testing twitter high score for #fotonica"));
	
	}
	
	public IEnumerator TwitterSend ( string username,string password,string message )
	{
			string twitterURL = "http://" + username + ":" + password + "@twitter.com/statuses/update.json" ;
			WWWForm twitterForm = new WWWForm();twitterForm.AddField("status"  , message);
			WWW WWWpost = new WWW(twitterURL,twitterForm);
			yield return WWWpost;
			// On success the logged URL masks the password with asterisks.
			if (!string.IsNullOrEmpty(WWWpost.error)) 
				Debug.Log("Twitter posting error");
			else 
				Debug.Log("http://" + username + ":***@twitter.com/statuses/update.json");
	}
	
}
