/*
 * Splash screen that tries to log in and then opens the "MENU NEW" scene. Start gives the
 * GlobalUrl preference a default when it is empty, sets Volume to 1, and starts both login and
 * loadiffail, which loads the menu after ten seconds in any case. login sends the stored name and
 * email in the URL, the password in the form body, and an MD5 of name, password and key. A numeric
 * reply becomes login_script.user_id_volatile. Both that reply and an error lead through goToMenu,
 * after six seconds, to the menu. An empty reply retries.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Begin  : MonoBehaviour
{
    public Texture intro;
    public GUISkin mySkin;
    /// <summary>
    /// With retries allowed while this is below 4, at most five login requests are sent.
    /// </summary>
    public int logintrials  = 0;
    private string secretKey  = "YOUR_LOGIN_SECRET_KEY"; // Edit this value and make sure it's the same as the one stored on the server
    private string loginIdUrl  = "login.php?";
    private string GlobalUrl  = "http://www.scores-server.example/";

    public virtual void OnGUI ()
    {
        GUI.skin = mySkin;
        GUI.Box (new Rect (0,0,Screen.width,Screen.height),intro,"faccia");
    }

    public virtual void Start ()
    {
        if (string.IsNullOrEmpty(PlayerPrefs.GetString("GlobalUrl")))
        {
            PlayerPrefs.SetString("GlobalUrl","http://www.scores-server.example/");
        }

        PlayerPrefs.SetFloat("Volume",1);

        StartCoroutine(login());

        StartCoroutine(loadiffail());
    }

    public virtual void Update ()
    {
        if (!IsInvoking("login"))
        {
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Any left click on the splash screen opens the game homepage in the browser.
            Application.OpenURL("http://www.game-homepage.example");
        }
    }

    public virtual IEnumerator loadiffail ()
    {
        yield return new WaitForSeconds(10);
        Application.LoadLevel("MENU NEW");
    }

    public virtual IEnumerator goToMenu ()
    {
        yield return new WaitForSeconds(6);
        Application.LoadLevel("MENU NEW");
    }

    public virtual IEnumerator login ()
    {
        string hash = Md5.Md5Sum(PlayerPrefs.GetString("name") + PlayerPrefs.GetString("password") + secretKey);
        string my_url = PlayerPrefs.GetString("GlobalUrl") + loginIdUrl + "name=" + WWW.EscapeURL(PlayerPrefs.GetString("name")) + "&email=" + WWW.EscapeURL(PlayerPrefs.GetString("email")) + "&hash=" + hash; // This creates our URL for getting the user ID from the database
        WWWForm form = new WWWForm(); // The password goes in the request's body, out of the URL
        form.AddField("password", PlayerPrefs.GetString("password"));
        WWW hs_get  = new WWW(my_url, form); // This gets the playerId from the server
        yield return hs_get;
        if (!string.IsNullOrEmpty(hs_get.error))
        {
            Debug.Log("There was an error getting the user ID: " + hs_get.error);
            StartCoroutine(goToMenu());
        }
        else if (!string.IsNullOrEmpty(hs_get.text))
        {
            // Convert.ToInt32 throws on a non-numeric reply, ending this coroutine; loadiffail
            // still opens the menu after ten seconds.
            login_script.user_id_volatile = System.Convert.ToInt32(hs_get.text.ToString());
            StartCoroutine(goToMenu());
        }
        else if (logintrials < 4)
        {
            getUser_id_Retry();
        }
        else
        {
            Debug.Log("Unable to connect to server");
        }
    }

    public virtual void getUser_id_Retry ()
    {
        StartCoroutine(login());
        // StartCoroutine runs login up to its first yield before returning, so the count rises
        // after the new request is sent but before its reply is checked.
        logintrials++;
    }
}
