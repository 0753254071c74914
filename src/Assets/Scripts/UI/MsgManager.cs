/*
 * Links the game to real-time multiplayer events. While enabled, it subscribes to
 * GPGMultiplayerManager events, decodes each received byte message as UTF-8 and queues it. The
 * queue is handled in Update rather than inside the event callback. When the room connects, it
 * sends this player's country code and rank. Incoming text decides the win, the loss, the
 * opponent's flag and rank, or board updates. When a peer leaves, it shows a message and returns
 * to MultiMenu.
 */
using UnityEngine;
using System;

public class MsgManager : MonoBehaviour {



    string messageString;
    bool dataReceived;
    /// <summary>
    /// The receive callback fills this queue and Update empties it. dataReceived tells Update there
    /// is something to drain.
    /// </summary>
    System.Collections.Generic.Queue<string> messages = new System.Collections.Generic.Queue<string>();
    public static string OpponentCountryCode;
    void OnEnable()
    {
        GPGMultiplayerManager.onRoomConnectedEvent += onRoomConnectedEvent;
        GPGMultiplayerManager.onRealTimeMessageReceivedEvent += HandleonRealTimeMessageReceivedEvent;
        GPGMultiplayerManager.onDisconnectedFromRoomEvent += RoomDisconnected;
        GPGMultiplayerManager.onPeerDisconnectedEvent += HandleonPeerDisconnectedEvent;
    }

    /// <summary>
    /// Removes the same four handlers so the static events stop calling a disabled or destroyed
    /// object.
    /// </summary>
    void OnDisable()
    {
        GPGMultiplayerManager.onRoomConnectedEvent -= onRoomConnectedEvent;
        GPGMultiplayerManager.onRealTimeMessageReceivedEvent -= HandleonRealTimeMessageReceivedEvent;
        GPGMultiplayerManager.onDisconnectedFromRoomEvent -= RoomDisconnected;
        GPGMultiplayerManager.onPeerDisconnectedEvent -= HandleonPeerDisconnectedEvent;
    }

    private void HandleonPeerDisconnectedEvent(string obj)
    {
        GameNavigation.obj.ShowConnectingMultiplayer();
        GameNavigation.obj.SetStatusMessage("User disconnected..\nPlease Try Again");
        Invoke("GetBack", 1);
    }

    void onRoomConnectedEvent(GPGRoom room, GPGRoomUpdateStatus status)
    {
        Debug.Log("On room connected");
        GameNavigation.obj.SetStatusMessage("Connection successful..");

        Game.obj.CreateSenderCode();

        // The "$$" prefix marks the country code. gotMsg on the other side reads everything after
        // those two characters.
        GPGMultiplayerUI.obj.SendInMessage("$$"+CountryDetection.Instance.countryCode);

        // send rank int

        Game.obj.SendRank();
    }

    void HandleonRealTimeMessageReceivedEvent(string _lastReceivedMessage, byte[] message)
    {
        messageString = System.Text.Encoding.UTF8.GetString(message);
        _lastReceivedMessage = string.Format(messageString, new object[] { });
       
        Debug.Log("Bribevia message received "+messageString);
        messages.Enqueue(messageString);
        dataReceived = true;
    }

    void RoomDisconnected()
    {

    }

    void GetBack()
    {
        Application.LoadLevel("MultiMenu");
    }

    void Update()
    {
        if (dataReceived)
        {
            // The flag is cleared before draining. Every queued message is handled in this frame,
            // in arrival order.
            dataReceived = false;
            while (messages.Count > 0) gotMsg(messages.Dequeue());
        }
    }

    void ShowTimerLoose()
    {
        GameNavigation.obj.ShowLoose();
    }

    /// <summary>
    /// Branches are checked in order: exact "WON" and "LOOSE" first, then the "$$" and "RANK"
    /// prefixes. Any other string, including an empty one, is treated as board data.
    /// </summary>
    public void gotMsg(string msg)
    {
        // "WON" comes from the opponent, so here it means the local player lost. The game pauses
        // at once and the loss screen appears 2 seconds later.
        if (msg == "WON")
        {
            GameController.winstatus = "loose";
            Game.obj.SetToLoose();
            Invoke("ShowTimerLoose", 2);
            GameNavigation.obj.ShowPlayerLooseTick();
            GameController.pause = true;
        }
        else if (msg == "LOOSE")
        {
            Game.obj.SetToWin();
        }
        else if(msg.StartsWith("$$")){

            // For example, "$$US" gives "US". An empty code leaves the flag unchanged but still
            // hides the connecting screen.
            OpponentCountryCode = msg.Substring(2);
            
            if(!string.IsNullOrEmpty(OpponentCountryCode)){
                Game.obj.Flags [1].material.mainTexture = CountryDetection.Instance.LoadFlag(OpponentCountryCode);
            }
            
            GameNavigation.obj.HideConnectingMultiplayer();
            
        }else if(msg.StartsWith("RANK")){
            Debug.Log("opponent rank to parse");
            // Skips "RANK" and one more character, so "RANK 7" gives 7. int.Parse throws if the
            // remainder is not a whole number.
            GameController.opponentRanker = int.Parse(msg.Substring(5));

            Debug.Log("opponent rank val : "+GameController.opponentRanker);
            if(OppController.obj){
                
                OppController.obj.SetTarget();
            }
            

        }else{
            // A board message also hides the connecting screen, so it can end the wait even if no
            // country-code message arrived.
            Game.firstcreatedcode = msg;
                
            GameNavigation.obj.HideConnectingMultiplayer();
            Game.obj.UpdateMultiBoard(msg);
        }
    }

}
