/*
 * Drives the end-of-game and multiplayer-connection screens by turning scene objects on and off.
 * Each Show method first calls HideAll and then enables the objects for one screen, so only one
 * screen is visible at a time. Start stores the instance in the static obj, which MsgManager uses
 * to reach it. In the MultiPlayer scene, Start shows the searching screen and starts a 45-second
 * timer that returns to MultiMenu unless HideConnectingMultiplayer has run by then. The fail and
 * win screens call gameConfigs actions after a 1.5-second delay.
 */
using UnityEngine;

public class GameNavigation : MonoBehaviour {

    public GameObject bg;
    public GameObject gameover_title;
    public GameObject loose_title;
    public GameObject win_title;
    public GameObject leaderboards;
    public GameObject moregames;
    public GameObject messanger;
    public GameObject facebook;
    public GameObject twitter;
    public GameObject whatsapp;
    public GameObject tryagainbtn;
    public GameObject keepplaying;
    public GameObject scoretitle;
    public TextMesh scoretext;
    public GameObject title_2048;
    public GameObject statusmessage;
    /// <summary>
    /// Set in Start, so any caller that uses it before this object's Start has run sees null.
    /// </summary>
    public static GameNavigation obj = null;
    /// <summary>
    /// Set by ShowLoose. Once it is true, ShowGameOver does nothing, so the game-over screen cannot
    /// replace a loss screen. It is reset only in Start in the MultiPlayer scene.
    /// </summary>
    bool loose;
    public GameObject bluebg;
    public static bool ready_to_load;
    /// <summary>
    /// Only HideConnectingMultiplayer sets this to true. countDisconnect reads it to decide whether
    /// the connection attempt failed.
    /// </summary>
    bool disconnect;
    /// <summary>
    /// Limits the background-music call in HideConnectingMultiplayer to once per connecting screen.
    /// ShowConnectingMultiplayer clears it.
    /// </summary>
    bool runonce;

    public GameObject oppwin, opploose, playwin, playloose;

    /// <summary>
    /// Shows the local player as winner and the opponent as loser. ShowPlayerLooseTick sets the
    /// same four objects to the opposite states.
    /// </summary>
    public void ShowPlayerWinTick()
    {
        playwin.SetActive(true);
        playloose.SetActive(false);
        opploose.SetActive(true);
        oppwin.SetActive(false);
    }

    public void ShowPlayerLooseTick()
    {
        playwin.SetActive(false);
        playloose.SetActive(true);
        opploose.SetActive(false);
        oppwin.SetActive(true);
    }
	// Use this for initialization
	void Start () {
        obj = this;
        runonce = false;
        HideAll();
	    if(Application.loadedLevelName == "MultiPlayer")
        {

            obj.ShowConnectingMultiplayer();
            disconnect = true;
            // countDisconnect reads disconnect when the delay ends. It sees the false left by this
            // block unless a connection completes within 45 seconds.
            Invoke("countDisconnect", 45);
            loose = false;
            disconnect = false;

        }
	}

    /// <summary>
    /// Runs once, 45 seconds after Start. If no connection has completed, it shows a failure
    /// message and loads MultiMenu 2 seconds later.
    /// </summary>
    void countDisconnect()
    {
        if(!disconnect)
        {
            SetStatusMessage("Unable to connect..\nPlease try again..");
            Invoke("GetBack",2);
        }
    }

    void GetBack()
    {
        Application.LoadLevel("MultiMenu");
        
    }

    public void HideAll() {
        bg.SetActive(false);
        gameover_title.SetActive(false);
        loose_title.SetActive(false);
        win_title.SetActive(false);
        leaderboards.SetActive(false);
        moregames.SetActive(false);
        messanger.SetActive(false);
        facebook.SetActive(false);
        twitter.SetActive(false);
        whatsapp.SetActive(false);
        tryagainbtn.SetActive(false);        
        scoretitle.SetActive(false);
        scoretext.gameObject.SetActive(false);
        title_2048.SetActive(false);
        statusmessage.SetActive(false);
        bluebg.SetActive(false);
        keepplaying.SetActive(false);
        // The four win/loss tick objects are only hidden when the MultiPlayer scene is loaded.
        if(Application.loadedLevelName == "MultiPlayer")
        {
            playwin.SetActive(false);
            playloose.SetActive(false);
            opploose.SetActive(false);
            oppwin.SetActive(false);
        }
    }

    /// <summary>
    /// Writes sco into scoretext as text. Returns at once if a loss screen has already been shown.
    /// </summary>
    public void ShowGameOver(int sco) {
        if(loose)
        {
            return;
        }
        HideAll();
        bg.SetActive(true);
        gameover_title.SetActive(true);
        leaderboards.SetActive(true);
        moregames.SetActive(true);
        messanger.SetActive(true);
        facebook.SetActive(true);
        twitter.SetActive(true);
        whatsapp.SetActive(true);
        tryagainbtn.SetActive(true);
        scoretitle.SetActive(true);
        scoretext.text = sco.ToString();
        title_2048.SetActive(true);
        scoretext.gameObject.SetActive(true);
        // failad runs 1.5 seconds later, while the screen stays visible.
        Invoke("failad",1.5f);
     
    }
    public void ShowLoose() {
        HideAll();
        bg.SetActive(true);
        loose_title.SetActive(true);
        leaderboards.SetActive(true);
        moregames.SetActive(true);
        messanger.SetActive(true);
        facebook.SetActive(true);
        twitter.SetActive(true);
        whatsapp.SetActive(true);
        tryagainbtn.SetActive(true);
        title_2048.SetActive(true);
        loose = true;
        Invoke("failad", 1.5f);
    }
    void failad()
    {
        gameConfigs.obj.runActions(gameConfigs.LEVELFAIL_page);
    }
    public void ShowWin() {
        HideAll();
        bg.SetActive(true);
        win_title.SetActive(true);
        leaderboards.SetActive(true);
        moregames.SetActive(true);
        messanger.SetActive(true);
        facebook.SetActive(true);
        twitter.SetActive(true);
        whatsapp.SetActive(true);
        keepplaying.SetActive(true);
        title_2048.SetActive(true);
        Invoke("callingad", 1.5f);
    }
    void callingad()
    {
        gameConfigs.obj.runActions(gameConfigs.LEVELCOMPLETE_page);
    }
    public void ShowConnectingMultiplayer() {
        HideAll();
        bluebg.SetActive(true);
        statusmessage.gameObject.SetActive(true);
        SetStatusMessage("Searching for players\nplease wait..");
        runonce = false;
       
    }

    /// <summary>
    /// MsgManager calls this for both country-code and board messages, so it can run many times.
    /// runonce limits PlayBgM to the first call after each ShowConnectingMultiplayer. Setting
    /// disconnect stops countDisconnect from reporting a failure.
    /// </summary>
    public void HideConnectingMultiplayer()
    {
        HideAll();
        disconnect = true;
        if (!runonce)
        {
            RPlayer.obj.PlayBgM(true, 1);
            runonce = true;
        }
    }
    

    public void SetStatusMessage(string st)
    {
        // Needs a TextMesh on statusmessage. The component is looked up again on every call.
        statusmessage.GetComponent<TextMesh>().text = st;
    }
}
