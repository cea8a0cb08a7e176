/*
 * Registers a play session with a server and later closes it. Start fires initSession and
 * getSessionID together, both carrying the same local start time; getSessionID stores the returned
 * id in the static current_sessionid, with 0 meaning none, and retries every second on an empty
 * reply. A GUI button sends closeSession only once an id is known. Every URL is built on the
 * GlobalUrl stored in PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections;

[Serializable]
public class Startsession : MonoBehaviour			
{
	
	
	//Server connnection
	private string secretKey = "SECRET_KEY_PLACEHOLDER"; // Edit this value and make sure it's the same as the one stored on the server
	private string addSessionUrl = "addsession.php?";
	private string closeSessionUrl = "add_session_results.php?";
	private string getSessionIdUrl = "get_session_id.php?";
	
	// At the begining, for testing purpose
	private int fakeuser = 1;
	private int fakescore = 1000;
	private int fakedifficulty = 1;
	private string fakeurl = "dsfsdf";
	
	/// <summary>
	/// Stays 0 until the server returns a non-empty reply, and is set back to 0 on an error or an
	/// empty reply.
	/// </summary>
	public static int current_sessionid;
	
	// Use this for initialization
	void Start ()
	{

		// Captured once so both requests send an identical timestamp string.
		DateTime session_start_local = DateTime.Now;
		StartCoroutine(initSession 
			( session_start_local ,
			SystemInfo.graphicsDeviceName, //gral_GraphicDeviceName
			SystemInfo.graphicsShaderLevel, //gral_GraphicShadersLevel
			1,	//gral_isHighQuality
			1, //gral_isPure
			current_userid, //gral_user_id
			1, //gral_control_id
			1, //gral_level_id
			1, //gral_difficulty_id
			1 //gral_hasHandcontroll
		));
		//Get the session ID
		StartCoroutine(getSessionID(current_userid, session_start_local));

	}	
	
	public static int current_userid = 1;
	
	
	public IEnumerator getSessionID ( object user_id, object session_start_local )
	{

		string my_url = PlayerPrefs.GetString("GlobalUrl") + getSessionIdUrl + "user_id=" + user_id + "&session_start_local=" + WWW.EscapeURL(session_start_local.ToString());
		
		WWW hs_get = new WWW( my_url );
		yield return hs_get;
			
		// A network error stops here with id 0 and no retry; only an empty reply is retried.
		if( !string.IsNullOrEmpty(hs_get.error) )
		{
			Debug.Log("There was an error getting the session ID: " + hs_get.error);
			Startsession.current_sessionid = 0;
		}
		else
		{
			string queryResult = hs_get.text;		
			
			if( !string.IsNullOrEmpty(queryResult) )
			{
				Startsession.current_sessionid = UnityScript.Lang.UnityBuiltins.parseInt(queryResult);
			}
			else //Probably something went wrong
			{
				Startsession.current_sessionid = 0;
				
				//And try again, a second later, until we are successful.
				yield return new WaitForSeconds(1);
				// Starts a fresh coroutine and lets this one end; there is no limit on attempts.
				getSessionID_Retry(user_id,session_start_local);
				
			}
		}
	}
	
	public void getSessionID_Retry (object user_id, object session_start_local)
	{
		StartCoroutine(getSessionID (user_id,session_start_local));
	}
	
	
	public IEnumerator initSession 
	(
		object session_start_local,
		object GraphicDeviceName,
		object GraphicShadersLevel,
		object isHighQuality,
		object isPure,
		object user_id,
		object control_id,
		object level_id,
		object difficulty_id,
		object isHandsOn
	)
	{
		// The hash covers only user_id and the key, not the other query values.
		string hash = Md5.Md5Sum(user_id + secretKey);
		
		string  my_url = 			this.addSessionUrl + 
									"session_start_local=" + WWW.EscapeURL(session_start_local.ToString()) + 
									"&GraphicDeviceName=" + WWW.EscapeURL(GraphicDeviceName.ToString()) + 
									"&GraphicShadersLevel=" + GraphicShadersLevel + 
									"&isHighQuality=" + isHighQuality + 
									"&isPure=" + isPure + 
									"&user_id="+ user_id + 
									"&control_id="+ control_id + 
									"&level_id=" + level_id + 
									"&difficulty_id=" + difficulty_id + 
									"&isHandsOn=" + isHandsOn + 
									"&hash=" + hash ;
		
		// Unlike closeSession, the GlobalUrl prefix is added here rather than while building
		// my_url.
		WWW hs_post = new WWW( PlayerPrefs.GetString("GlobalUrl")  + my_url );
		yield return hs_post;
		if(!string.IsNullOrEmpty(hs_post.error))
		{
			print( "There was an error posting the high score: " + hs_post.error );
		}
	}
		
	public IEnumerator closeSession(
		object id,
		object isLevelComplete,
		object score,
		object max_speed,
		object run_distance,
		object gold,
		object dots,
		object session_end_local
	)
	{
		
		
		// Signed with the session id instead of the user id used at start.
		string hash = Md5.Md5Sum(id + secretKey);
	
		string  my_url = PlayerPrefs.GetString("GlobalUrl") +
									this.closeSessionUrl + 
									"id=" + id +
									"&isLevelComplete=" + isLevelComplete + 
									"&score=" + score + 
									"&max_speed="+ max_speed + 
									"&run_distance="+ run_distance + 
									"&gold=" + gold + 
									"&dots=" + dots + 
									"&session_end_local=" + WWW.EscapeURL(session_end_local.ToString()) + 
									"&hash=" + hash ;
		
		Debug.Log(my_url);
		WWW hs_post = new WWW( my_url );
		yield return hs_post;
		if(!string.IsNullOrEmpty(hs_post.error))
		{
			print( "There was an error posting the high score: " + hs_post.error );
		}
	}
	
	//Close the session
	void OnGUI ()
	{
		
		// Clicks before an id arrives do nothing; each later click sends another close request
		// with the same fixed values and a fresh end time.
		if(GUI.Button(new Rect(10, 70, 50, 30), "Click")) 
			if (Startsession.current_sessionid != 0)
				StartCoroutine(closeSession(
								Startsession.current_sessionid,
								1,
								98,
								34,
								54,
								10,
								20,
								DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")		
							   ));
	}	
	
	
}
