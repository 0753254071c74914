/*
 * Shows the opponent's board and the target tile for a multiplayer match. Start stores the
 * instance in obj. When GameController.opponentRanker is non-zero, Start also calls SetTarget,
 * which combines the player's saved rank with the opponent's rank into one match rank. That rank
 * is written to GameController.Rank and shown by ShowTargetRank, which first asks Game.obj to set
 * the game target. UpdateCells repaints the opponent's tile grid from an array of tile values.
 */
using UnityEngine;

public class OppController : MonoBehaviour {
public Material m_none;
public Material m_2;
public Material m_4;
public Material m_8;
public Material m_16;
public Material m_32;
public Material m_64;
public Material m_128;
public Material m_256;
public Material m_512;
	public Material m_1024;
	public Material m_2048;
	public Material m_4096;
	public Material m_8192;
	public Material m_16384;
	public Material m_32768;
	public Material m_65536;
	public static OppController obj;
	public GameObject tile_128;
	public GameObject tile_256;
	public GameObject tile_512;
	public GameObject tile_1024;
	public GameObject tile_2048;
	/// <summary>
	/// The slots are indexed like the value array passed to UpdateCells, so slot i shows arr[i].
	/// </summary>
	public GameObject[] tiles = new GameObject[16]; 
	// Use this for initialization


	void Start () {
		obj=this;
		if(GameController.opponentRanker!=0){
		SetTarget();
		}
	}
	/// <summary>
	/// The result does not depend on which player holds which rank, so (5,3) and (3,5) both give 4.
	/// The full table is 5+5 and 5+4 give 5; 5+3 and 4+4 give 4; 5+2, 4+3, 4+2, 3+3 and 3+2 give 3;
	/// 5+1, 4+1, 3+1 and 2+1 give 2.
	/// </summary>
	public void SetTarget(){
		int yourRank=GameController.GetSavedRank();
		//----1st
		if(yourRank==5 && GameController.opponentRanker==5){
			yourRank=5;
						ShowTargetRank(yourRank);				
			GameController.Rank=yourRank;
				}
		else if((yourRank==5 && GameController.opponentRanker==4) || (yourRank==4 && GameController.opponentRanker==5)){
			yourRank=5;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==5 && GameController.opponentRanker==3) || (yourRank==3 && GameController.opponentRanker==5)){
			yourRank=4;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==5 && GameController.opponentRanker==2) || (yourRank==2 && GameController.opponentRanker==5)){
			yourRank=3;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==5 && GameController.opponentRanker==1) || (yourRank==1 && GameController.opponentRanker==5)){
			yourRank=2;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		//----2nd
		else if((yourRank==4 && GameController.opponentRanker==4)){
			yourRank=4;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==4 && GameController.opponentRanker==3) || (yourRank==3 && GameController.opponentRanker==4)){
			yourRank=3;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==4 && GameController.opponentRanker==2) || (yourRank==2 && GameController.opponentRanker==4)){
			yourRank=3;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==4 && GameController.opponentRanker==1) || (yourRank==1 && GameController.opponentRanker==4)){
			yourRank=2;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		//-----3rd
		else if((yourRank==3 && GameController.opponentRanker==3)){
			yourRank=3;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==3 && GameController.opponentRanker==2) || (yourRank==2 && GameController.opponentRanker==3)){
			yourRank=3;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		else if((yourRank==3 && GameController.opponentRanker==1) || (yourRank==1 && GameController.opponentRanker==3)){
			yourRank=2;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}
		//------

		else if((yourRank==2 && GameController.opponentRanker==1) || (yourRank==1 && GameController.opponentRanker==2)){
			yourRank=2;
			ShowTargetRank(yourRank);
			GameController.Rank=yourRank;
		}

		// These two lines run for every pair. A pair not in the table, such as both players at 2
		// or both at 1, keeps the player's own saved rank.
		GameController.Rank=yourRank;
		ShowTargetRank(yourRank);
	}
	/// <summary>
	/// The loop runs over tiles.Length, so arr needs at least that many entries, 16 by default. A
	/// value with no matching branch, such as 4096, leaves that tile's current material in place.
	/// </summary>
	public void UpdateCells(int[] arr){
		for (int i = 0; i < tiles.Length; i++) {
			if(arr[i]==0){
				tiles[i].renderer.material=m_none;
			}
			if(arr[i]==2){
				tiles[i].renderer.material=m_2;
			}
			if(arr[i]==4){
				tiles[i].renderer.material=m_4;
			}
			if(arr[i]==8){
				tiles[i].renderer.material=m_8;
			}
			if(arr[i]==16){
				tiles[i].renderer.material=m_16;
			}
			if(arr[i]==32){
				tiles[i].renderer.material=m_32;
			}
			if(arr[i]==64){
				tiles[i].renderer.material=m_64;
			}
			if(arr[i]==128){
				tiles[i].renderer.material=m_128;
			}
			if(arr[i]==256){
				tiles[i].renderer.material=m_256;
			}
			if(arr[i]==512){
				tiles[i].renderer.material=m_512;
			}
			if(arr[i]==1024){
				tiles[i].renderer.material=m_1024;
			}
			if(arr[i]==2048){
				tiles[i].renderer.material=m_2048;
			}
		}
	}
	/// <summary>
	/// All five target tiles are hidden first, then one is shown: rank 5 shows 128, 4 shows 256, 3
	/// shows 512, 2 shows 1024 and 1 shows 2048. Any other number leaves them all hidden.
	/// </summary>
	public void ShowTargetRank(int no)
	{
		Game.obj.SetGameTarget ();
		tile_128 .SetActive(false);
		tile_256 .SetActive(false);
		tile_512 .SetActive(false);
		tile_1024.SetActive(false);
		tile_2048.SetActive(false);
		if(no==5){
			tile_128 .SetActive(true);	}
		if(no==4){
			tile_256.SetActive(true);
		}
		if(no==3 )
		{
			tile_512 .SetActive(true);
		}
		if(no==2)
		{
			tile_1024.SetActive(true);
		}
		if(no==1)
		{
			tile_2048.SetActive(true);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
