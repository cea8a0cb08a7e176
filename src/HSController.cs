/*
 * Debug panel for sending and reading scores over HTTP. OnGUI draws editable fields for both URLs
 * and for a fake user, score and difficulty. SEND SCORE starts postScore with those values, and
 * LOAD SCORE starts getScores, which writes the reply into the GUIText on this object. fakeurl
 * keeps the last built post URL, and a label shows it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HSController  : MonoBehaviour
{
    private string secretKey  = "YOUR_SCORE_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
    public string addScoreUrl  = "http://www.scores-server.example/addscore.php?"; // be sure to add a ? to your url

    public string highscoreUrl  = "http://www.scores-server.example/display.php";
    public int fakeuser  = 1;
    public int fakescore  = 1000;
    public int fakedifficulty  = 1;
    public string fakeurl  = "dsfsdf";

    public virtual void Start ()
    {
    }

    public virtual IEnumerator postScore (object user_id, object score, object difficulty_id)
    {
        // The hash covers the arithmetic sum of the three ids, not their text: user 1, score 1000
        // and difficulty 1 give "1002" followed by the key. Convert.ToInt32 throws if an argument
        // cannot be converted.
        string hash = Md5.Md5Sum((System.Convert.ToInt32(user_id) + System.Convert.ToInt32(score) + System.Convert.ToInt32(difficulty_id)) + secretKey);

        string highscore_url  = addScoreUrl + "user_id=" + user_id + "&score=" + score + "&difficulty_id=" + difficulty_id + "&hash=" + hash;
        // Kept so the OnGUI label shows exactly what was requested.
        fakeurl = highscore_url;
        WWW hs_post  = new WWW(highscore_url);
        yield return hs_post; // Wait until the download is done
        if (!string.IsNullOrEmpty(hs_post.error))
        {
            print("There was an error posting the high score: " + hs_post.error);
        }
    }

    public virtual IEnumerator getScores ()
    {
        // Needs a GUIText component on this same object for both the loading message and the
        // result.
        gameObject.guiText.text = "Loading Scores";

        WWW hs_get  = new WWW(highscoreUrl);
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error))
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            gameObject.guiText.text = hs_get.text; // this is a GUIText that will display the scores in game.
        }
    }

    public virtual void OnGUI ()
    {
        // TryParse writes 0 into fakeuser when the text is not a number, such as an empty field;
        // input is capped at 25 characters.
        int.TryParse(GUI.TextField(new Rect(10,50,200,20),fakeuser.ToString(),25), out fakeuser);

        addScoreUrl = GUI.TextField(new Rect(10,10,500,20),addScoreUrl,256);
        highscoreUrl = GUI.TextField(new Rect(10,30,500,20),highscoreUrl,256);

        int.TryParse(GUI.TextField(new Rect(10,70,200,20),fakescore.ToString(),25), out fakescore);
        int.TryParse(GUI.TextField(new Rect(10,90,200,20),fakedifficulty.ToString(),25), out fakedifficulty);
        GUI.Label(new Rect(500,10,1500,20),fakeurl);

        if (GUI.Button(new Rect(10,130,100,30),"SEND SCORE"))
        {
            StartCoroutine(postScore(fakeuser,fakescore,fakedifficulty));
        }

        if (GUI.Button(new Rect(10,160,100,30),"LOAD SCORE"))
        {
            StartCoroutine(getScores());
        }
    }
}
