/*
 * Fetches one ten-row page of the online leaderboard from the server stored in the "GlobalUrl"
 * preference, signing the request with an MD5 of the logged-in user id plus a shared key. Start
 * launches the Get_Leaderboard coroutine once. The reply is split into lines of colon-separated
 * fields and gathered into separate position, name and score column strings plus a combined text.
 * When a fetch yields no usable rows, page is reset to 0 and another fetch starts after five
 * seconds through Re_Get_Leaderboard.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUIscoreOnline  : MonoBehaviour
{
    private string secretKey  = "YOUR_LOGIN_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
    private string getLeaderboardUrl  = "get_sumero.php?";
    public GUISkin mySkin;
    public GUIscript GUIscript;
    public string timename  = string.Empty;
    public timewindow timewindow;
    public string difficultyname  = string.Empty;
    public difficulty difficulty;
    public string levelname  = string.Empty;
    public level level;
    public find_me find_me;
    public string results  = "loading scores...";
    public string results_pos  = string.Empty;
    public string results_name  = string.Empty;
    public string results_score  = string.Empty;
    /// <summary>
    /// Zero-based page index: the request sends page*10 as its offset, and the parse loop reads
    /// reply lines page*10 through page*10+9.
    /// </summary>
    public int page;

    public virtual void Start ()
    {
        StartCoroutine(Get_Leaderboard());
    }

    public virtual IEnumerator Get_Leaderboard ()
    {
        string hash = Md5.Md5Sum(login_script.user_id_volatile.ToString() + secretKey);
        // Each filter sends only the second character of the field's string form, through
        // ToString()[1], and a string shorter than two characters would throw here; page 2 sends
        // "page=20".
        string my_url = PlayerPrefs.GetString("GlobalUrl") + getLeaderboardUrl + "user_id=" + login_script.user_id_volatile.ToString() + "&difficulty=" + difficulty.ToString()[1] + "&level=" + level.ToString()[1] + "&find_me=" + find_me.ToString()[1] + "&timewindow=" + timewindow.ToString()[1] + "&page=" + (page * 10).ToString() + "&hash=" + hash;
        WWW hs_get  = new WWW(my_url);
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error))
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            string[] values  = hs_get.text.Split('\n');
            results_pos = string.Empty;
            results_name = string.Empty;
            results_score = string.Empty;
            results = string.Empty;
            for (int i = page * 10; i < (page + 1) * 10; ++i)
            {
                if (values.Length > i)
                {
                    string[] items  = values[i].Split(':');
                    // Only lines with exactly three fields are kept; the position column is
                    // counted from i+1, and items[0] appears only in the combined text.
                    if (items.Length == 3)
                    {
                        results_pos = results_pos + (i + 1) + "\n";
                        results_name = results_name + items[1] + "\n";
                        results_score = results_score + items[2] + "\n";
                        results = results + items[0] + " " + items[1] + " " + items[2] + "\n";
                    }
                }
            }

            Debug.Log(results_pos);
            Debug.Log(results_name);
            Debug.Log(results_score);
            Debug.Log(results);

            // No row was kept, so the request starts over from page 0 after five seconds, as a new
            // coroutine.
            if (results == string.Empty)
            {
                page = 0;
                results = "loading scores...";
                yield return new WaitForSeconds(5);
                Re_Get_Leaderboard();
            }

            results = string.Empty;
        }
    }

    public virtual void Re_Get_Leaderboard ()
    {
        StartCoroutine(Get_Leaderboard());
    }
}
