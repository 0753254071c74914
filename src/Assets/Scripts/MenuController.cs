/*
 * Runs the main menu: it schedules ad actions through gameConfigs, sets up in-app billing for a
 * single no-ads product, and hides the no-ads button once a purchase is recorded. On the first run
 * it also keeps the menu animator off for two seconds. Success events write "true" to PlayerPrefs
 * under gameConfigs.NoAdsDone, and checkLocks then reads that flag to hide the button. Start
 * stores the instance in obj and shows the sound icon that matches the current AudioListener
 * volume.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuController : MonoBehaviour {
	public GameObject title_2048;
	public GameObject title_multiplayer;
	public GameObject singleplayer;
	public GameObject multiplayer;
	public GameObject audio;
	public GameObject leaderboards;
	public GameObject moregames;
	public GameObject noads;
	public GameObject soundon;
	public GameObject soundoff;
	public Animator anim;
	/// <summary>
	/// Assigned in Start, not Awake, so other scripts can only reach this menu through obj after
	/// its Start has run.
	/// </summary>
	public static MenuController obj;
	bool onTimeclick;

	/// <summary>
	/// Runs the menu-page and in-game-page actions one after the other in a single call.
	/// </summary>
	void callingad(){
		gameConfigs.obj.runActions (gameConfigs.MENU_page);
		gameConfigs.obj.runActions (gameConfigs.INGAME_page);

	}


	void callingadlc(){
		gameConfigs.obj.runActions(gameConfigs.LEVELCOMPLETE_page);
	}

	void Awake () {

		// The flag is cleared inside this branch, so later loads of the menu take the else branch.
		// That branch schedules only the level-complete action, after 2.1 s.
		if(GameController.FirstRun){
			anim.enabled=false;
			// First-run timing: callingad with zero delay, callingadlc at 1.6 s and the animator
			// re-enabled at 2 s.
			Invoke("After2Secs",2f);
			GameController.FirstRun=false;
			Invoke("callingad",0);
			Invoke("callingadlc",1.6f);
		}else{
		Invoke("callingadlc",2.1f);
		}

		string skey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		// Billing is initialised before the event handlers are attached and before the inventory
		// query is sent.
		GoogleIAB.init( skey );
				
		// The handlers attach to static events, so OnDestroy must remove them or the events would
		// keep calling a destroyed menu.
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		onTimeclick=false;

		var skus = new string[]{
			"com.daldalor.multiplayer2048.noads"
		};
		try
		{
			// Results arrive later through queryInventorySucceededEvent or
			// queryInventoryFailedEvent; an exception thrown here is only logged.
			GoogleIAB.queryInventory( skus);
		}
		catch( System.Exception e )
		{
			Debug.Log( "kk Exception in queryInventory"+e);
		}

		// Applies a flag saved in an earlier session right away, without waiting for the inventory
		// answer.
		checkLocks ();
	}

	void OnDestroy () {
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
	}

	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		// Product lists! these id's must match what you have setup in the Google Play Developer Console
		onTimeclick = false;
		// The product ID must match exactly; a purchase of any other product only triggers
		// checkLocks.
		if( purchase.productId == "com.daldalor.multiplayer2048.noads" )
		{

			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			noads.gameObject.SetActive(false);
		}
		checkLocks();
	}
	/// <summary>
	/// Restores an earlier purchase by setting the same PlayerPrefs flag and leaves hiding the
	/// button to checkLocks.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		
		// Check for previous purchases
		foreach( var purchase in purchases )
		{
			if( purchase.productId == "com.daldalor.multiplayer2048.noads" )
			{
				PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
			}
		}
		checkLocks ();
	}
	/// <summary>
	/// After a failed purchase it queries the inventory again, so a product that is already owned
	/// is still found through queryInventorySucceededEvent.
	/// </summary>
	void purchaseFailedEvent( string error, int errorCode )
	{
		onTimeclick = false;
		var skus = new string[]{
			"com.daldalor.multiplayer2048.noads"
		};
		try
		{
			GoogleIAB.queryInventory( skus);
		}
		catch( System.Exception e )
		{
			Debug.Log( "kk Exception in queryInventory"+e);
		}

	}
	
	/// <summary>
	/// A failed query changes nothing, so the button stays in whatever state it already has.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
	}
	void checkLocks(){
		// A missing key does not equal "true", so the button stays visible until a purchase has
		// been stored.
		if (PlayerPrefs.GetString (gameConfigs.NoAdsDone) == "true" && noads.activeInHierarchy) {
			noads.gameObject.SetActive(false);
		}
	}


	void After2Secs(){
		anim.enabled=true;
	}

	void Start () {
		obj=this;
		// Only a volume of exactly 1 counts as on; any other value, such as 0.5, shows the
		// sound-off icon.
		if(AudioListener.volume==1)
		{
			SoundOn();
		}
		else
		{
			SoundOff();
		}
	}
	public void SoundOn()
	{
		soundon.SetActive(true);
		soundoff.SetActive(false);
	}
	public void SoundOff()
	{
		soundon.SetActive(false);
		soundoff.SetActive(true);
	}
void Update () {
	}
}
