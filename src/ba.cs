/*
 * Reports a finished play session to a server by building a GET URL under the GlobalUrl preference
 * and firing a WWW request without waiting for or reading the response.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ba : MonoBehaviour {
	private string secretKey = "YOUR_SECRET_KEY";
	private string PushSessionUrl = "push_session.php?";
	private object session_start_local;
	void Start () {
		session_start_local = DateTime.Now; 
	}
	
	public void PushSession(object session_start_local, object GraphicDeviceName, object GraphicShadersLevel, object isHighQuality, object isPure, object user_id, object control_id, object level_id, object difficulty_id, object isHandsOn, object isLevelComplete, object score, object max_speed, object run_distance, object gold, object dots, object session_end_local){
		
		// Hash of user_id joined with secretKey, appended last as the hash parameter.
		string hash = Md5.Md5Sum(user_id+secretKey);
		
		// Both times must be IFormattable, such as DateTime, and GraphicDeviceName must be a
		// string, or the casts throw; only these three are URL-escaped.
		string my_url = PlayerPrefs.GetString("GlobalUrl")+PushSessionUrl+"session_start_local="+WWW.EscapeURL(((IFormattable)session_start_local).ToString("yyyy/MM/dd HH:mm:ss", null))+"&GraphicDeviceName="+WWW.EscapeURL((string)GraphicDeviceName)+"&GraphicShadersLevel="+GraphicShadersLevel+"&isHighQuality="+isHighQuality+"&isPure="+isPure+"&user_id="+user_id+"&control_id="+control_id+"&level_id="+level_id+"&difficulty_id="+difficulty_id+"&isHandsOn="+isHandsOn+"&isLevelComplete="+isLevelComplete+"&score="+score+"&max_speed="+max_speed+"&run_distance="+run_distance+"&gold="+gold+"&dots="+dots+"&session_end_local="+WWW.EscapeURL(((IFormattable)session_end_local).ToString("yyyy/MM/dd HH:mm:ss", null))+"&hash="+hash;
		new WWW(my_url);
	}
}
