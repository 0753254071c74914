/*
 * Runs a 2048-style sliding-tile game on a SIZE-by-SIZE integer grid and draws each nonzero cell
 * as a tile object named after its grid coordinates. Update drives a state machine. A loaded board
 * gets two random tiles, and swipe or mouse-drag input, or the optional solver, sets a movement.
 * The move rotates the grid so that one upward slide serves every direction, the game waits for
 * the tile animations, then it redraws the board, spawns a tile and checks for a loss or a win. In
 * multiplayer the grid is sent as an underscore-separated string after each step, and the
 * opponent's string is parsed back for display. The solver searches ahead on copies of the grid
 * with its own shift routines, averaging over random spawns and scoring boards with
 * corner-weighted matrices.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game : MonoBehaviour 
{
	public Texture2D buttonTexture;
	public Texture2D backgroundTexture;
	public GameObject backGround;
	public GameObject slider;
	public GameObject cell;
	
	/// <summary>
	/// Background cell objects, one per grid position, created in Start. The tile objects are
	/// separate and are tagged Tile.
	/// </summary>
	GameObject[] cells;
	
	/// <summary>
	/// Board values indexed [x, y], where x is the column and y the row. A 0 means empty.
	/// showTheGrid rebuilds the tile objects from this array.
	/// </summary>
	int[,] grid;
	int score; 
	int best;
	int move;

	private GameObject slider1;
	
	/// <summary>
	/// Set to the latest instance in Start so other scripts can reach this one.
	/// </summary>
	public static Game obj;
	
	public GameMode gameMode;

	public GameTarget gameTarget;

	/// <summary>
	/// Lets the end-of-game bookkeeping in the win and over states run only once, because those
	/// states run every frame.
	/// </summary>
	private bool runonce;
	
	private bool audioonce;
	
	/// <summary>
	/// One D-pad reading. checkXBoxDPad compares it by value with the previous frame's reading.
	/// </summary>
	struct DPad
	{
		public float leftRight, upDown;
	}
	
	/// <summary>
	/// States of Update: loaded spawns the start tiles, checkAnimation waits for tiles to stop
	/// moving, check redraws and tests the result, and over and win are end states.
	/// </summary>
	enum GameStates 
	{ 
		loaded, 
		waitingForInput, 
		checkAnimation, 
		check, 
		over, 
		win 
	}
	
	enum Movement 
	{ 
		none, 
		left, 
		right, 
		up, 
		down 
	}
	
	public enum GameMode
	{
		SinglePlayer,
		MultiPlayer
	}

	public enum GameTarget
	{
		T_128,
		T_256,
		T_512,
		T_1024,
		T_2048,
		T_Unlimited
	}

	private GameStates gameState; 
	private Movement movement;
	private DPad oldDPad;
	
	private bool success;
	private bool animationFinished;
	
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	
	private float nativeWidth = 1024;
	private float nativeHeight = 768;
	
	/// <summary>
	/// Board width and height. Start, the live moves and the serialisation use it, but the solver's
	/// shifts, hasMove and evaluateHeuristic index a fixed 4x4 board.
	/// </summary>
	public int SIZE = 4;
	private int lowestNewTileValue = 2;
	private int highestNewTileValue = 4;
	
	/// <summary>
	/// World position of cell (0, 0). Together with tileSize + spacing = 1.48 it sets the step
	/// between cells.
	/// </summary>
	private float horizontalSpacing = -2.2f;
	private float verticalSpacing = 2.2f;
	
	private float tileSize = 1.28f;
	private float spacing = 0.2f;
	
	public Renderer[] Flags;
	
	//automatic solver
	private bool solver;
	private bool solver1;
	
	private float elapsed;
	/// <summary>
	/// Seconds between solver moves.
	/// </summary>
	private float solverInterval = 0.2f;
	
	//#########################ai variables#################
	
	private int[] MOVES = {
		2,
		4
	};
	
	/// <summary>
	/// Spawn values the solver assumes, with matching weights: a 2 with 0.9 and a 4 with 0.1.
	/// </summary>
	private double[] PROBABILITIES = {
		0.9,
		0.1
	};
	
	/// <summary>
	/// Two corner-gradient weight tables for the solver's heuristic. The second is the first
	/// mirrored left to right.
	/// </summary>
	private int[,,] weight_matrices = new int[,,] {
		{ //Weight Matrix 1
			{ 3,  2,  1,  0},
			{ 2,  1,  0, -1},
			{ 1,  0, -1, -2},
			{ 0, -1, -2, -3}
		},
		{ //Weight Matrix 2
			{ 0,  1,  2,  3},
			{-1,  0,  1,  2},
			{-2, -1,  0,  1},
			{-3, -2, -1,  0}
		}
	};
	
	/// <summary>
	/// Search depth passed to bestDirection as an int. A value of 1 means one spawn layer.
	/// </summary>
	private float sliderDepth;
	
	/// <summary>
	/// Largest tile value that showTheGrid has seen this game. gameWon compares it with the target.
	/// </summary>
	private int HighestValue;
	
	//rotation matrices
	private Vector2[,,] rotMatrix;
	
	/// <summary>
	/// Sets the static instance, resets the shared controller flags, picks the mode and target from
	/// GameController, builds the empty grid with one cell object per position, and precomputes
	/// rotMatrix. The board is filled on the first Update, because gameState is left at loaded.
	/// </summary>
	void Start() 
	{
		obj = this;

		GameController.winstatus = string.Empty;

		GameController.pause = false;

		GameController.GetTotalPlays ();

		runonce = false;

		audioonce = false;

		HighestValue = 0;
		
		// A gameMode of 1 means single player. The help screen appears only on the first such
		// game, because firsthelp is cleared here. Any other value means multiplayer, which shows
		// the local flag, and also the opponent's flag when an opponent country code is known.
		if(GameController.gameMode==1)
		{
			gameMode = GameMode.SinglePlayer;

			if(GameController.firsthelp==true)
			{
				if(gameConfigs.obj)
				{
					gameConfigs.obj.runActions(gameConfigs.LEVELCOMPLETE_page);
				}

				HelpController.obj.ShowHelp();

				GameController.firsthelp = false;

			}
		}

		else{
			gameMode = GameMode.MultiPlayer;

			Flags[0].material.mainTexture = CountryDetection.Instance.LoadFlag(CountryDetection.Instance.countryCode);

			if(!string.IsNullOrEmpty(MsgManager.OpponentCountryCode))
				Flags[1].material.mainTexture = CountryDetection.Instance.LoadFlag(MsgManager.OpponentCountryCode);
		
		}

		// Ranks 1 to 5 map to targets from 2048 down to 128. Any other rank leaves gameTarget at
		// its serialized value. SetGameTarget repeats this mapping.
		if(GameController.Rank==1)
		{
			gameTarget = GameTarget.T_2048 ;
		}
		if(GameController.Rank==2)
		{
			gameTarget = GameTarget.T_1024 ;
		}
		if(GameController.Rank==3)
		{
			gameTarget = GameTarget.T_512 ;
		}
		if(GameController.Rank==4)
		{
			gameTarget = GameTarget.T_256 ;
		}
		if(GameController.Rank==5)
		{
			gameTarget = GameTarget.T_128 ;
		}

		move = 0;
		
		movement = Movement.none;
		
		grid = new int[SIZE, SIZE];
		
		backGround =(GameObject) GameObject.Instantiate(backGround, new Vector3(0,0,0),Quaternion.identity);
		
		score = 0;
		
		best = PlayerPrefs.GetInt("hiscore", 0);
		
		// create the actual tiles for the grid
		
		cells = new GameObject[SIZE * SIZE];
		int c = 0;
		
		for(int y = 0; y < SIZE; y++)
		{
			for(int x = 0; x < SIZE; x++)
			{
				grid[x,y] = 0;
				// Cells sit at z -0.1, while tiles use z -0.2. With a step of 1.48, cell (1, 2)
				// lands at x -0.72, y -0.76.
				cells[c] = (GameObject)GameObject.Instantiate(cell, new Vector3(horizontalSpacing + (tileSize + spacing) * x, verticalSpacing - (tileSize + spacing) * y, -0.1f), Quaternion.identity);
				
				cells[c].name = cells[c].name + x + "_" + y;
				
				c++;
			}
		}
		
		solver = false;
		solver1 = false;

		sliderDepth = 1;
		
		// Layer k maps a cell index on the board after k quarter turns by rotateBoard back to its
		// original (x, y). Each layer starts as the identity and is turned k times with the same
		// index permutation that rotateBoard uses. slideArray reads it to find the tile object to
		// animate, so these counts must match moveLeft (1), moveDown (2) and moveRight (3).
		rotMatrix  = new Vector2[4,SIZE,SIZE];
		
		for (int i =0 ; i<SIZE ;i++)
		{
			for (int j =0 ; j<SIZE ;j++)
			{
				rotMatrix[0,j,i] = new Vector2( j, i );
				rotMatrix[1,j,i] = new Vector2( j, i );
				rotMatrix[2,j,i] = new Vector2( j, i );
				rotMatrix[3,j,i] = new Vector2( j, i );
			}	
		}
		
		//1
		rotateMatrix ( rotMatrix ,1 );
		
		//2
		rotateMatrix ( rotMatrix ,2 );
		rotateMatrix ( rotMatrix ,2 );

		//3
		rotateMatrix ( rotMatrix ,3 );
		rotateMatrix ( rotMatrix ,3 );
		rotateMatrix ( rotMatrix ,3 );
		
		gameState = GameStates.loaded;
		UIUpdater.obj.UpdateBestScore(best);
		
		gameConfigs.obj.runActions(gameConfigs.INGAME_page);
	}

	/// <summary>
	/// Forces the game-over branch on the next Update. That branch still runs its one-time
	/// bookkeeping guarded by runonce.
	/// </summary>
	public void SetToLoose()
	{
		gameState = GameStates.over;
	}

	/// <summary>
	/// Forces the win branch on the next Update, with the same one-time bookkeeping.
	/// </summary>
	public void SetToWin()
	{
		gameState = GameStates.win;
	}

	//*************************ONLINE********************
	public static string firstcreatedcode = string.Empty;
	
	/// <summary>
	/// Parses an opponent board string in the format CreateSenderCode writes and passes the values
	/// to OppController. The trailing underscore yields an empty last piece, so the loop stops one
	/// short and that slot stays 0; for example "2_0_4_" becomes [2, 0, 4, 0]. A piece that is not
	/// an integer makes int.Parse throw.
	/// </summary>
	public void UpdateMultiBoard(string st)
	{
		Debug.Log("Updating Opponent board");
		
		string[] cellTexts = st.Split('_');

		int[] cellValues = new int[cellTexts.Length];
		
		for(int i=0;i<cellTexts.Length-1;i++)
		{
			cellValues[i] = int.Parse(cellTexts[i]);
		}

		OppController.obj.UpdateCells(cellValues);
	}
	
	/// <summary>
	/// Serialises the grid row by row from row 0, left to right within a row, with an underscore
	/// after each value. It sends the string to the opponent and also returns it. A 4x4 board gives
	/// 16 numbers and 16 underscores.
	/// </summary>
	public string CreateSenderCode()
	{
		string tempst = string.Empty;
		
		for ( int i=0 ; i<SIZE; i++ )
		{
			for ( int j=0 ; j<SIZE ; j++ )
			{
				tempst += grid [ j, i ];
				
				tempst += "_";
			}
		}
		
		GPGMultiplayerUI.obj.SendInMessage(tempst);

		return tempst;
	}
	
	/// <summary>
	/// Refreshes the rank through GameController and sends it prefixed with "RANK_".
	/// </summary>
	public void SendRank()
	{
		GameController.GetRank();
		
		GPGMultiplayerUI.obj.SendInMessage("RANK_"+GameController.GetSavedRank());
	}
	//---------------------------------------------------------------------------->>
	
	// rotates a given grid
	
	public void rotateMatrix (Vector2[,,] grid , int index)
	{
		// Rotates one layer of the coordinate table a quarter turn in place, ring by ring from the
		// outside in. i picks the ring, j walks along its edge, and each step cycles four cells
		// through temp. The index formula matches rotateBoard exactly, which keeps the layers in
		// step with the rotated grid.
		for (int i =0 ; i< SIZE/2 ; i++)
		{
			
			for (int j =i ; j< ( SIZE -i -1); j++)
			{
				
				Vector2 temp = grid [ index , i , j ];
				
				grid[index, i, j] = grid[index, j , (SIZE - i)-1 ];
				
				grid[index, j, (SIZE - i)-1] = grid[index, (SIZE - i)-1 , (SIZE - j)-1];
				
				grid[index, (SIZE- i)-1 , (SIZE - j)-1] = grid[index, (SIZE- j)-1 , i ];
				
				grid[index, (SIZE- j)-1 , i] = temp;
				
			}
		}
	}
	
	/// <summary>
	/// Same rank-to-target mapping as in Start, for use after the rank changes.
	/// </summary>
	public void SetGameTarget()
	{
		if(GameController.Rank==1)
		{
			gameTarget = GameTarget.T_2048 ;
		}
		if(GameController.Rank==2)
		{
			gameTarget = GameTarget.T_1024 ;
		}
		if(GameController.Rank==3)
		{
			gameTarget = GameTarget.T_512 ;
		}
		if(GameController.Rank==4)
		{
			gameTarget = GameTarget.T_256 ;
		}
		if(GameController.Rank==5)
		{
			gameTarget = GameTarget.T_128 ;
		}
	}

	/// <summary>
	/// Advances the state machine once per frame. Each state does its work and sets the next one,
	/// so a move spans several frames: input, then the animation wait, then the check.
	/// </summary>
	void Update() 
	{
		switch (gameState) 
		{
		// Fresh board: clears the grid and any tile objects, then spawns the two starting tiles.
		// In multiplayer this opening board is sent to the opponent.
		case GameStates.loaded:
			
			resetGrid();

			generateRandomTile();

			generateRandomTile();

			gameState = GameStates.waitingForInput;

			if(gameMode == GameMode.MultiPlayer)
			{
				//sent online data here

				CreateSenderCode();
			}

			break;

		case GameStates.waitingForInput:
			
			// With the solver on, elapsed collects frame time and drops one interval per solver
			// step, keeping the remainder, so moves come every 0.2 seconds at most once per frame.
			// Player input is read only when the solver is off and the game is not paused.
			if(solver)
			{
				
				elapsed += Time.deltaTime;
				
				if(elapsed > solverInterval)
				{
					elapsed  -= solverInterval;

					KI ( grid );
				}
			}
			
			else if (!GameController.pause)
			{
				checkInput();
			}

			// The chosen move is applied to the grid at once and the tile animations start.
			// success records whether anything moved. Movement.none matches no case, so the state
			// stays at waiting.
			switch(movement)
			{
			case Movement.left:
				success = moveLeft();
				animateTiles();
				gameState = GameStates.checkAnimation;
				break;
				
			case Movement.right:
				success = moveRight();
				animateTiles();
				gameState = GameStates.checkAnimation;
				break;
				
			case Movement.up:
				success = moveUp(0);
				animateTiles();
				gameState = GameStates.checkAnimation;
				break;
				
			case Movement.down:
				success = moveDown();
				animateTiles();
				gameState = GameStates.checkAnimation;
				break;
			}
			
			break;

		case GameStates.checkAnimation:

			// Waits until every tile reports its animation finished before the board is redrawn
			// from the grid.
			if(checkForAnimation()) 
			{
				gameState = GameStates.check;
			}

			break;

		case GameStates.check:

			// Only a move that changed the grid redraws the tiles and spawns a new one; a blocked
			// swipe leaves the board as it was. movement is cleared so the same move is not
			// applied again.
			if(success)
			{
				showTheGrid();
				generateRandomTile();
				success = false;
			}
			
			movement = Movement.none;
			
			if(gameMode==GameMode.MultiPlayer)
			{
				//create My grid string here
				
				CreateSenderCode();
			}
			
			// Game over is tested before a win, so a locked board that also reached the target
			// counts as lost. A win is also announced to the opponent.
			if(gameEnded()) 
			{
				gameState = GameStates.over;
			}
			
			else if(gameWon()) 
			{
				gameState = GameStates.win;
				
				GPGMultiplayerUI.obj.SendInMessage("WON");
			}
			
			else 
			{
				gameState = GameStates.waitingForInput;
			}

			break;

		case GameStates.win:
			
			// Runs every frame while in the win state. The best score is saved only when it is
			// beaten.
			if(score > best) 
			{
				PlayerPrefs.SetInt("hiscore", score);
				best = score;

				UIUpdater.obj.UpdateScore(score);
				UIUpdater.obj.UpdateBestScore(best);
			}
			
			// One-time win bookkeeping. It counts the play and the win, plays clip 1, may
			// recompute the rank, schedules the win screen after 2 seconds, pauses input and
			// submits the score to the leaderboard.
			if(!runonce)
			{
				GameController.totalplays++;

				GameController.SaveTotalPlays();

				GameController.GetWins();

				GameController.wins++;

				GameController.SaveWins();

				runonce=true;

				RPlayer.obj.PlayClip(1,0);

				// The rank is recomputed from total wins only when the saved rank number is at
				// least the opponent's. The thresholds are: 0-9 wins give rank 5, 10-49 rank 4,
				// 50-74 rank 3, 75-99 rank 2, and 100 or more rank 1. For example, 60 wins gives
				// rank 3.
				if(GameController.GetSavedRank()>=GameController.opponentRanker)
				{
					
					int Ranks = GameController.GetSavedRank();
					
					GameController.GetWins();

					if(GameController.wins>=0 && GameController.wins<10)
					{
						Ranks = 5;

						GameController.SaveRank(Ranks);
					}
					if(GameController.wins>=10 && GameController.wins<50)
					{
						Ranks = 4;

						GameController.SaveRank(Ranks);
					}
					if(GameController.wins>=50 && GameController.wins<75)
					{
						Ranks = 3;
						
						GameController.SaveRank(Ranks);
					}
					if(GameController.wins>=75 && GameController.wins<100)
					{
						Ranks = 2;
						
						GameController.SaveRank(Ranks);
					}
					if(GameController.wins>=100)
					{
						Ranks = 1;
						
						GameController.SaveRank(Ranks);
					}
				}

				Invoke("ShowTimerWin",2);

				GameNavigation.obj.ShowPlayerWinTick();
				
				GameController.pause = true;
				
				PlayGameServices.submitScore ( GSConfig.LB_1 , score );

				GSConfig.checkAchievments ();
			}
			
			break;
			
		case GameStates.over:
			
			// Stops the music and plays the game-over clip once, guarded by audioonce, because
			// this branch runs every frame while the game is over.
			if(!audioonce)
			{
				//stop bg audio here if playing

				RPlayer.obj.StopBgM();
				
				//play gameover here

				RPlayer.obj.PlayClip(0,0);

				audioonce = true;
			}

			if(score > best) 
			{
				PlayerPrefs.SetInt("hiscore", score);
				best = score;

				UIUpdater.obj.UpdateScore(score);
				UIUpdater.obj.UpdateBestScore(best);
			}
			
			// Total plays are counted here only in multiplayer. If winstatus already reads
			// "loose", this branch neither sends the LOOSE message nor schedules the game-over
			// screen.
			if(!runonce)
			{
				if(gameMode==GameMode.MultiPlayer)
				{
					GameController.totalplays++;

					GameController.SaveTotalPlays();
				}

				runonce=true;
			
			if(GameController.winstatus!="loose")
			{
				if(gameMode==GameMode.MultiPlayer)
				{
					GPGMultiplayerUI.obj.SendInMessage("LOOSE");
				}
				
				Invoke("gameover",1);
			}
			}
			
			break;
		}
	}

	private void ShowTimerWin()
	{
		GameNavigation.obj.ShowWin();
	}

	private void gameover()
	{
		GameNavigation.obj.ShowGameOver(score);
	}

	/// <summary>
	/// Starts the position animation on every object tagged Tile and plays clip 2. It is called
	/// right after a move, once slideArray has given the moved tiles their start and end positions.
	/// </summary>
	public void animateTiles() 
	{

		animationFinished = false;
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach(GameObject o in tiles) 
		{			
			o.GetComponent<TileAnimator>().animatePositionChange();
		}
		
		RPlayer.obj.PlayClip(2,0);

	}

	/// <summary>
	/// True only when all tagged tiles have finished animating. With no tiles it is true at once.
	/// </summary>
	public bool checkForAnimation() 
	{
		bool ret = true;
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach(GameObject o in tiles) ret = ret && o.GetComponent<TileAnimator>().isFinished();
		return ret;
	}

	/// <summary>
	/// Reads only touch swipes and mouse drags. Both can set movement in the same frame, and the
	/// later call wins.
	/// </summary>
	public void checkInput() 
	{
		checkSwipeTouch();
		checkSwipeClick();
	}
	
	/// <summary>
	/// Maps arrow-key releases to movements. If several keys are released in one frame, the last
	/// check in the order up, down, left, right decides.
	/// </summary>
	private void checkKeyboardInput() 
	{
		if(Input.GetKeyUp(KeyCode.UpArrow)) 
		{
			movement = Movement.up;
		}
		
		if(Input.GetKeyUp(KeyCode.DownArrow)) 
		{
			movement = Movement.down;
		}

		if(Input.GetKeyUp(KeyCode.LeftArrow)) 
		{
			movement = Movement.left;
		}
		
		if(Input.GetKeyUp(KeyCode.RightArrow)) 
		{
			movement = Movement.right;
		}
	}
	
	/// <summary>
	/// Maps face-button releases to movements: Y up, A down, B right, X left.
	/// </summary>
	private void checkXBoxButtons() 
	{
		if(Input.GetButtonUp("XBox_Y_Button")) 
		{
			movement = Movement.up;
		}
		
		if(Input.GetButtonUp("XBox_A_Button")) 
		{
			movement = Movement.down;
		}
		
		if(Input.GetButtonUp("XBox_B_Button")) 
		{
			movement = Movement.right;
		}

		if(Input.GetButtonUp("XBox_X_Button")) 
		{
			movement = Movement.left;
		}
	}
	
	/// <summary>
	/// Acts only when the D-pad reading differs from the previous frame's, so holding a direction
	/// gives one move. oldDPad is updated every frame. If both axes pass the 0.1 dead zone, the
	/// vertical axis wins because it is checked last.
	/// </summary>
	private void checkXBoxDPad() 
	{
		DPad d;
		d.leftRight = Input.GetAxis("XBox_DPad_Horizontal");
		d.upDown = Input.GetAxis("XBox_DPad_Vertical");

		if(!d.Equals(oldDPad)) 
		{
			if(d.leftRight < -0.1f)
			{
				movement = Movement.left;
			}
			if(d.leftRight > 0.1f)
			{
				movement = Movement.right;
			}
			if(d.upDown > 0.1f)
			{
				movement = Movement.up;
			}
			if(d.upDown < -0.1f)
			{
				movement = Movement.down;
			}
		}	
		oldDPad = d;
	}
	
	/// <summary>
	/// Restarts by clearing the board and returning to loaded, which spawns two new tiles on the
	/// next Update.
	/// </summary>
	private void checkXBoxStartButton() 
	{
		if(Input.GetButtonUp("XBox_Start_Button")) 
		{
			resetGrid();
			gameState = GameStates.loaded;
		}
	}
	
	/// <summary>
	/// Uses only the first touch. The start point is stored when the touch begins, and the swipe is
	/// classified when it ends.
	/// </summary>
	private void checkSwipeTouch() 
	{

		if(Input.touches.Length > 0) 
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began) 
			{
				firstPressPos = new Vector2(t.position.x, t.position.y);
			}
			if(t.phase == TouchPhase.Ended) 
			{
				secondPressPos = new Vector2(t.position.x, t.position.y);
				currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
				
				currentSwipe.Normalize();
				
				// The swipe has unit length, so the x limits of ±0.5 accept directions within 30
				// degrees of vertical, and the y limits do the same for horizontal. Screen y grows
				// upward, so positive y means up. A 45-degree swipe such as (0.71, 0.71) matches
				// nothing. So does a tap, whose zero vector Normalize leaves at zero.
				if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
				{
					movement = Movement.up;
				}
				
				if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
				{
					movement = Movement.down;
				}
				
				if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					movement = Movement.left;
				}
				
				if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
				{
					movement = Movement.right;
				}
			}
		}
	}

	/// <summary>
	/// Same classification as checkSwipeTouch, applied to a left-button mouse drag from press to
	/// release.
	/// </summary>
	private void checkSwipeClick() 
	{

		if(Input.GetMouseButtonDown(0)) 
		{
			firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}
		if(Input.GetMouseButtonUp(0))
		{
			secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
			
			currentSwipe.Normalize();
			
			if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f) 
			{
				movement = Movement.up;
			}
			
			if(currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
			{
				movement = Movement.down;
			}
			
			if(currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
			{
				movement = Movement.left;
			}
			
			if(currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
			{
				movement = Movement.right;
			}
		}
	}
	
	/// <summary>
	/// Inverse of gridToWorldPosition, returning fractional grid coordinates; for example, world x
	/// -0.72 gives grid x 1.
	/// </summary>
	public Vector2 worldToGridPosition(Vector3 position) 
	{
		return new Vector2((position.x - horizontalSpacing) / (tileSize + spacing), -(position.y - verticalSpacing) / (tileSize + spacing));
	}
	
	/// <summary>
	/// Places cell (x, y) on a grid with 1.48-unit steps from (-2.2, 2.2). World y falls as y
	/// grows, so row 0 is highest, and moveUp slides toward index 0.
	/// </summary>
	public Vector3 gridToWorldPosition(int x, int y) 
	{
		return new Vector3(horizontalSpacing + (tileSize + spacing) * x, verticalSpacing - (tileSize + spacing) * y, -0.2f);
	}
	
	/// <summary>
	/// Casts a ray along +z from just in front of the cell's tile position. It returns the hit
	/// object only if it has a Tile component, otherwise null.
	/// </summary>
	public GameObject getObjectAtGridPosition(int x, int y) 
	{
		RaycastHit hit;
		Vector3 pos = gridToWorldPosition(x, y);
		pos.z = pos.z - 0.2f;
		
		if(Physics.Raycast(pos, new Vector3(0,0,1), out hit)) 
		{
			Tile t = hit.collider.GetComponent<Tile>();
			if(t != null) 
			{
				return hit.collider.gameObject;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Counts the nonzero cells. A count of SIZE*SIZE means the board is full.
	/// </summary>
	public int getCurrentTiles() 
	{
		
		int s = 0;
		for(int y = 0; y < SIZE; y++) 
		{
			
			for(int x = 0; x < SIZE; x++) 
			{
				if(grid[x,y] != 0) 
				{
					s++;
				}
			}
		}
		return s;
	}
	
	/// <summary>
	/// Rebuilds all tile objects from the grid after a move. The old ones are destroyed, and one
	/// object named "x_y" is created per nonzero cell; slideArray looks tiles up by that name.
	/// Destroy takes effect at the end of the frame, so the old and new objects coexist until then.
	/// It also raises HighestValue.
	/// </summary>
	public void showTheGrid() 
	{
		
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach(GameObject o in tiles)
			
		{
			
			Destroy(o);
			
		}
		
		for(int y = 0; y < SIZE; y++) 
		{
			for(int x = 0; x < SIZE; x++) 
			{
				
				if(grid[x,y] != 0) 
				{
					slider1 = (GameObject)GameObject.Instantiate(slider, gridToWorldPosition(x,y), Quaternion.Euler(new Vector3(0, 0, 180)));
					
					slider1.name = x + "_" + y;
					
					slider1.GetComponent<Tile>().setValue(grid[x,y]);
					
					int l = grid[x, y];
					
					if(l>HighestValue)
					
					{
						
						HighestValue = l;
						
					}
					
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Adds one tile on a random empty cell, both in the grid and as an object. It does nothing on
	/// a full board.
	/// </summary>
	public void generateRandomTile() 
	{
		
		if(getCurrentTiles() < SIZE * SIZE) 
		{
			
			int tileValue;
			
			// The float Range includes both ends, so r2 lies in [0, 0.99]. A 4 appears about 9
			// times in 99, and a 2 otherwise.
			float r2 = UnityEngine.Random.Range(0.0f, 0.99f);
			
			
			if(r2 >= 0.9f) tileValue = highestNewTileValue; else tileValue = lowestNewTileValue;
			
			
			List<Vector2> availablePositions = new List<Vector2>();
			
			for(int y = 0; y < SIZE; y++) 
			{
				for(int x = 0; x < SIZE; x++) 
					{
					if(grid[x,y] == 0) 
					{
						Vector2 newPosition = new Vector2(x, y);
						
						availablePositions.Add(newPosition);
					}
				}
			}
			
			
			// The int Range excludes its maximum, so every listed position can be picked. The list
			// is non-empty because the board is not full.
			Vector2 p = availablePositions[UnityEngine.Random.Range(0, availablePositions.Count)];
			
			GameObject newTile = (GameObject)GameObject.Instantiate(slider, gridToWorldPosition((int)p.x, (int)p.y), Quaternion.Euler(new Vector3(0, 0, 180)));
			
			newTile.name = p.x + "_" + p.y;
			
			newTile.GetComponent<Tile>().setValue(tileValue);
			
			newTile.transform.localScale = new Vector3(0, 0, 0);
			
			newTile.GetComponent<TileAnimator>().entryAnimation();
			
			grid[(int)p.x, (int)p.y] = tileValue;
			
			
		}
		
	}
	
	/// <summary>
	/// Zeroes the grid and destroys every tagged tile object. It neither spawns tiles nor changes
	/// the score.
	/// </summary>
	public void resetGrid() 
	{
		for(int y = 0; y < SIZE; y++) 
		{
			for(int x = 0; x < SIZE; x++) 
			{
				grid[x,y] = 0;
			}
		}
		
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach(GameObject o in tiles) 
		{
			Destroy(o);
		}
	}
	
	/// <summary>
	/// Returns the row that the tile at row rows of column col slides to when moving toward row 0.
	/// Scanning upward, it stops below the first tile of a different value, lands on the first
	/// equal tile to merge, or stops at stop. For example, in column [2, 0, 2, 0] with stop 0 and
	/// rows 2: row 1 is empty and row 0 holds an equal 2, so it returns 0.
	/// </summary>
	public int findTarget(int col, int rows, int stop) 
	{
	
		// A tile already in row 0 cannot move.
		if(rows == 0) return rows;
		
		for(int r = rows - 1; r >= 0; r--) 
		{
			if(grid[col, r] != 0) 
			{
				if(grid[col, r] != grid[col ,rows]) 
				{
					return r + 1;
				}
				
				return r;
				
			}
			
			if (r == stop) 
			{
				
				return r;
				
			}
			
		}
		
		return rows;
		
	}
	
	/// <summary>
	/// Slides one column toward row 0, taking tiles from the top so each one lands against tiles
	/// that have already settled, and returns whether any tile moved. rot names the rotMatrix layer
	/// for the current rotation. A merge adds both values to score and sets stop just past the
	/// merged cell so that cell cannot merge again: [2, 2, 4, 0] becomes [4, 4, 0, 0], not [8, 0,
	/// 0, 0].
	/// </summary>
	public bool slideArray(int col, int rot) 
	
	{
		
		bool success = false;
		
		int A;
		
		int stop = 0;
		
		
		bool combineScore = false;
		
		
		for(int i = 0; i < SIZE; i ++)
		
		{
			if(grid[col, i] != 0) 
			
			{
				
				A = findTarget(col, i, stop);
				
				if(A != i) 
				
				{
					
					if (grid[col, A] != 0) 
					
					{
						
						score += grid[col, A] + grid[col, i];
						
						UIUpdater.obj.UpdateScore(score);
						
						stop = A + 1;
						
						combineScore = true;
						
					}
					
					// Moving into an empty cell adds to 0, so this one line covers both a plain
					// slide and a merge.
					grid[col, A] += grid[col, i];
					
					// Because the grid is rotated, col and the rows are mapped back through
					// rotMatrix to original cells, whose "x_y" names locate the tile objects to
					// animate. If no object has that name, only the grid changes.
					Vector2 newPos = rotMatrix[rot, col , A];
					
					Vector2 oldPos = rotMatrix[rot, col , i];
					
					GameObject a = GameObject.Find(oldPos.x + "_" + oldPos.y);
					
					if (a != null) 
					{
						a.GetComponent<TileAnimator>().setPosition(gridToWorldPosition((int)oldPos.x, (int)oldPos.y), gridToWorldPosition((int)newPos.x, (int)newPos.y));
					}
					
					grid[col, i] = 0;
					
					success = true;
					
				}
				
			}
			
		}
		
		return success;
		
	}
	
	/// <summary>
	/// Reports whether any two vertically adjacent cells in a column are equal. Empty cells count
	/// as well, but gameEnded calls this only on a full board.
	/// </summary>
	public bool findPairs() 
	
	{
		
		for(int j = 0; j < SIZE - 1; j ++) 
		
		{
			
			for(int i = 0; i < SIZE; i ++) 
			
			{
				
				if(grid[i,j] == grid[i,j + 1]) 
				
				{ return true; }
				
			}
			
		}
		
		return false;
		
	}
	
	
	/// <summary>
	/// The game ends only when the board is full and no equal neighbours exist in the columns or,
	/// after one quarter turn, in the rows. The three further turns complete a full rotation, which
	/// returns the grid unchanged.
	/// </summary>
	bool gameEnded() 
	
	{
		
		bool ended = true;
		
		if(getCurrentTiles() < SIZE * SIZE) 
			
			return false;
		
		
		if(findPairs()) 
			
			return false;
		
		
		rotateBoard();
		
		if(findPairs()) 
		{
			
			
			ended = false; 
			
		}
		
		rotateBoard();
		rotateBoard();
		rotateBoard();
		
		if(ended) 
		{
			
			Debug.Log("Game Over"); 
		}
		
		return ended;
		
	}
	
	/// <summary>
	/// Single player never wins and runs until the board locks. In multiplayer, HighestValue is
	/// compared with the target set from the rank. T_Unlimited never wins.
	/// </summary>
	bool gameWon() 
	{
		bool status = false;
		
		if(gameMode == GameMode.SinglePlayer) 
		{
			return status;
		}
		
		if(gameTarget == GameTarget.T_128 && HighestValue>= 128)
		{
			status = true;
		}
		if(gameTarget == GameTarget.T_256 && HighestValue>= 256)
		{
			status = true;
		}
		if(gameTarget == GameTarget.T_512 && HighestValue>= 512)
		{
			status = true;
		}
		if(gameTarget == GameTarget.T_1024 && HighestValue>= 1024)
		{
			status = true;
		}
		if(gameTarget == GameTarget.T_2048 && HighestValue>= 2048)
		{
			status = true;
		}
		if(gameTarget == GameTarget.T_Unlimited)
		{
			status = false;
		}
		
		return status;
		
	}
	
	/// <summary>
	/// Turns the grid a quarter turn in place, ring by ring, cycling four cells at a time. Four
	/// calls restore the original grid, and the move methods rely on this to undo their turns.
	/// </summary>
	public void rotateBoard() 
	{
		for(int i = 0; i < SIZE / 2; i ++)
		{
			
			for(int j = i; j < SIZE - i - 1; j ++) 
			{
				
				int temp = grid[i,j];
				
				grid[i,j] = grid[j,SIZE - i - 1];
				
				grid[j,SIZE - i - 1] = grid[SIZE - i - 1,SIZE - j - 1];
				
				grid[SIZE - i - 1,SIZE - j - 1] = grid[SIZE - j - 1,i];
				
				grid[SIZE - j - 1,i] = temp;
				
			}
			
		}
		
	}
	
	/// <summary>
	/// One turn makes a left move into an upward slide, using rotMatrix layer 1. Three more turns
	/// restore the original orientation.
	/// </summary>
	public bool moveLeft() 
	{
		
		rotateBoard();
		
		bool ret = moveUp(1);
		
		rotateBoard();
		
		rotateBoard();
		
		rotateBoard();
		
		return ret;
		
	}
	
	/// <summary>
	/// Three turns make a right move into an upward slide with layer 3, and one more turn completes
	/// the full rotation.
	/// </summary>
	public bool moveRight() 
	{
		
		rotateBoard();
		
		rotateBoard();
		
		rotateBoard();
		
		bool ret = moveUp(3);
		
		rotateBoard();
		
		return ret;
		
	}
	
	/// <summary>
	/// Slides every column toward row 0. The non-short-circuit | makes every column slide even
	/// after one has already changed. move counts each call, including blocked ones.
	/// </summary>
	public bool moveUp(int rot) 
	{
		
		move++;
		
		bool success = false;
		
		for(int i = 0; i < SIZE; i ++) 
		{
			
			success = success | slideArray(i, rot);
			
		}
		
		return success;
		
	}
	
	/// <summary>
	/// Two turns make a down move into an upward slide with layer 2, and two more turns restore the
	/// board.
	/// </summary>
	public bool moveDown() 
	{
		
		rotateBoard();
		
		rotateBoard();
		
		bool ret = moveUp(2);
		
		rotateBoard();
		
		rotateBoard();
		
		return ret;
		
	}
	
	//**********************************KI!!!!!
	
	public void KI(int[,] _grid) 
	{
		
		// Searches on a copy so the live grid is untouched and only movement is set; Update then
		// plays the move with animation. Direction numbers follow moveKI: 0 up, 1 right, 2 down, 3
		// left. When bestDirection returns -1, movement is left as it was.
		int bD = bestDirection((int[,])_grid.Clone(), (int)sliderDepth);
		
		switch (bD) 
		{
		case 0:  
			movement = Movement.up; 
			break;
			
		case 1:  
			movement = Movement.right; 
			break;
			
		case 2:  
			movement = Movement.down; 
			break;
			
		case 3:  
			movement = Movement.left; 
			break;
			
		}
		
	}
	
	/// <summary>
	/// Tries all four directions on copies, skips any that leave the board unchanged, and scores
	/// the rest by their expected value over spawns. With depth 1, 2*depth-1 gives one spawn layer
	/// followed by the heuristic. Because the comparison is &gt;= from 0, ties go to the later
	/// direction, and even a score of 0 beats returning -1.
	/// </summary>
	public int bestDirection(int[,] _grid, int depth) 
	{
		
		double bestValue = 0.0;
		
		int bestDirection = -1;
		
		for (int i = 0; i < 4; i++) 
		{
			
			int[,] g = (int[,]) _grid.Clone();
			
			moveKI(g,i); //direction values ( 0-3 ) (kI)
			
			if (compareGrids(g,_grid)) 
			{
				continue;
			}
			
			double v = computerMove(g, 2*depth-1);
			
			if (v >= bestValue) 
			{
				bestValue = v;
				
				bestDirection = i;
				
			}
			
		}
		
		return bestDirection;
		
	}
	
	/// <summary>
	/// Chance node: for each empty cell it places a 2 or a 4 and weights the player's best result
	/// by 0.9 or 0.1. Each cell adds 1.0 to weight, so the result is the mean per cell. For
	/// example, two cells with values 100/50 and 80/40 give (95 + 76) / 2 = 85.5. A full board
	/// returns 0.
	/// </summary>
	public double computerMove(int[,] _grid, int _depth) 
	{
		
		double score = 0;
		
		double weight = 0;
		
		// A memo table per chance node, shared by the playerMove calls below it and keyed by
		// calcHash of each board after a move.
		Dictionary<string, double> htable = new Dictionary<string, double>();
		
		for (int i = 0; i < SIZE; i++) 
		{
			for (int j = 0; j < SIZE; j++) 
			{
				if (_grid[j,i] == 0) 
				{
					for (int k = 0; k < 2; k++) 
					{
						int[,] g = (int[,]) _grid.Clone();
						
						g[j,i] = MOVES[k];
						
						double t = playerMove(g, _depth-1, htable);
						
						score += PROBABILITIES[k] * t;
						
						weight += PROBABILITIES[k];
						
					}
					
				}
				
			}
			
		}
		
		return (weight == 0) ? 0: score/weight;
		
	}
	
	/// <summary>
	/// Player node: at depth 0 it returns the heuristic, or 0 when no move is possible. Otherwise
	/// it returns the best computerMove value over the moves that change the board, reusing a
	/// stored value when that board's hash is already in the table. If no move changes the board,
	/// it returns 0.
	/// </summary>
	public double playerMove(int[,] _grid, int _depth, Dictionary<string, double> _htable) 
	{
		
		if (_depth == 0)
		{
			return hasMove(_grid) ? evaluateHeuristic(_grid): 0;
		}
		
		double bestScore = 0.0;
		
		for (int i = 0; i < 4; i++) 
		{
			
			int[,] g = (int[,]) _grid.Clone();
			moveKI(g,i);
			
			if (compareGrids(g,_grid)) 
			{
				continue;
			}
			
			double r = 0;
			
			if (_htable.ContainsKey(calcHash(g))) 
			{
				r = _htable[calcHash(g)];
			} 
			else 
			{
				r = computerMove(g, _depth - 1);
				
				_htable.Add(calcHash(g), r);
				
			}
			
			if (r > bestScore) 
			{
				
				bestScore = r;
				
			}
			
		}
		
		return bestScore;
		
	}
	
	/// <summary>
	/// True if any cell is empty or equals the neighbour to its right or below it. The indices are
	/// fixed to a 4x4 board.
	/// </summary>
	public bool hasMove(int[,] _grid) 
	
	{
		
		for (int x = 0; x < 4; x++) 
		{
			
			for (int y = 0; y < 4; y++)
			{
				
				if (_grid[x,y] == 0) 
				{
					return true;
				}
				
				if (x < 3 && _grid[x,y] == _grid[x+1,y]) 
				{
					return true;
				}
				
				if (y < 3 && _grid[x,y] == _grid[x,y+1]) 
				{
					return true;
				}
				
				
			}
			
		}
		
		return false;
		
	}
	
	/// <summary>
	/// Scores the board with each matrix and keeps the larger absolute sum. Weight row x, column y
	/// multiplies grid[y, x], so the matrices read like the board. The absolute value lets the
	/// negative corners count too. For example, a lone 1024 in the top-left scores 3072 under the
	/// first matrix and 0 under the second, so the result is 3072.
	/// </summary>
	public int evaluateHeuristic(int[,] _grid) 
	{
		
		int max = 0;
		
		for (int i = 0; i < 2; i++) 
		{
			
			int cur = 0;
			
			for (int x = 0; x < 4; x++) 
			{
				for (int y = 0; y < 4; y++) 
				{
					
					cur += weight_matrices[i,x,y] * _grid[y,x];
					
				}
				
			}
			
			cur = Mathf.Abs(cur);
			
			if (cur > max) 
			{
				
				max = cur;
				
			}
			
		}
		
		return max;
		
	}
	
	/// <summary>
	/// Applies a move in place with the fixed 4x4 shifts: 0 up, 1 right, 2 down, 3 left. Any other
	/// value does nothing.
	/// </summary>
	private void moveKI(int[,] _grid, int direction) 
	{
		
		switch (direction) 
		{
		case 0:  
			
			shift_up(_grid); 
			
			break;
			
		case 1:  
			
			shift_right(_grid); 
			
			break;
			
		case 2:  
			
			shift_down(_grid); 
			
			break;
			
		case 3:  
			
			shift_left(_grid); 
			
			break;
			
		}
		
	}
	
	/// <summary>
	/// Copies each column from row 0 down into a four-cell line, compacts it toward index 0, and
	/// writes it back.
	/// </summary>
	private void shift_up(int[,] _grid) 
	{
		
		for (int x = 0; x < 4; x++) 
		{
			
			int[] cells = new int[4];
			
			for (int y = 0; y < 4; y++) 
			{
				
				cells[y] = _grid[x,y];
				
			}
			
			moveCells(cells);
			
			for (int y = 0; y < 4; y++) 
			{
				
				_grid[x,y] = cells[y];
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Reads each column bottom to top, so compacting toward index 0 moves the tiles down.
	/// </summary>
	private void shift_down(int[,] _grid) 
	{
		
		for (int x = 0; x < 4; x++) 
		{
			
			int[] cells = new int[4];
			
			for (int y = 0; y < 4; y++) 
			{
				cells[y] = _grid[x,3-y];
				
			}
			
			moveCells(cells);
			
			for (int y = 0; y < 4; y++) 
			{
				
				_grid[x,3-y] = cells[y];
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Treats each row as a line read from column 0, so tiles move left.
	/// </summary>
	private void shift_left(int[,] _grid) 
	{
		
		for (int y = 0; y < 4; y++) 
		{
			
			int[] cells = new int[4];
			
			for (int x = 0; x < 4; x++)
			{
				
				cells[x] = _grid[x,y];
				
			}
			
			moveCells(cells);
			
			for (int x = 0; x < 4; x++) 
			{
				
				_grid[x,y] = cells[x];
				
			}
		}
		
	}
	
	/// <summary>
	/// Reads each row from column 3 backward, so tiles move right.
	/// </summary>
	private void shift_right(int[,] _grid) 
	{
		
		for (int y = 0; y < 4; y++) 
		{
			
			int[] cells = new int[4];
			
			for (int x = 0; x < 4; x++)
			{
				
				cells[x] = _grid[3-x,y];
				
			}
			
			moveCells(cells);
			
			for (int x = 0; x < 4; x++) 
			{
				
				_grid[3-x,y] = cells[x];
				
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Compacts and merges one line toward index 0 in a single pass. last is the slot the next tile
	/// settles against. A tile moves into it when it is empty, doubles it when equal, or otherwise
	/// goes just after it; last advances after a merge or a stop, so no value merges twice. For
	/// example, [2, 0, 2, 4] becomes [4, 4, 0, 0].
	/// </summary>
	private void moveCells(int[] cells) 
	{
		
		int last = 0;
		
		for (int i = 1; i < 4; i++) 
		{
			
			int lastValue = cells[last];
			
			int currentValue = cells[i];
			
			if (currentValue != 0) 
			{
				
				if (lastValue == 0) 
				{
					
					cells[last] = currentValue;
					
					cells[i] = 0;
					
				} else 
					
				{
					
					if (lastValue == currentValue) 
					{
						cells[i] = 0;
						
						cells[last] <<= 1;
						
					} else 
					{
						
						// When last+1 equals i, this clears the cell and then writes the same
						// value back, leaving the tile in place.
						cells[i] = 0;
						
						cells[last+1] = currentValue;
						
					}
					
					last++;
					
				}
				
			}
			
		}
		
	}
	
	/**
	 * Ob diese Spielfeld äquivalent ist.
	 * 
	 * @param grid1
	 * @param grid2
	 * @return äquivalent. 
	 */
	public bool compareGrids(int[,] grid1, int[,] grid2) 
	{
		// True when every cell matches. The search uses it to skip moves that change nothing.
		for (int i = 0; i < SIZE; i++) 
		{
			for (int j = 0; j < SIZE; j++) 
			{
				if (grid1[j,i] != grid2[j,i]) 
				{
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Builds the memo key by XOR-ing each cell value times 16777619, computed in int arithmetic,
	/// into a long that starts at 2166136261, and returns the result as a decimal string.
	/// </summary>
	public string calcHash(int[,] _grid) 
	{
		
		long hash = 2166136261L;
		
		for (int y = 0; y < SIZE; y++) 
		{
			for (int x = 0; x < SIZE; x++) 
			{
				hash ^= _grid[x,y] * 16777619;
				
				
			}
			
		}
		
		return hash.ToString();
		
	}
	
	/// <summary>
	/// Returns the largest cell value on the given board, or 0 when it is empty.
	/// </summary>
	public int highestTile(int[,] _grid) 
	{
		
		int highestTile = 0;
		
		for (int y = 0; y < SIZE; y++) 
		{
			for (int x = 0; x < SIZE; x++) 
			{
				if (_grid[x,y] > highestTile) 
				{
					highestTile = _grid[x,y];
				}
			}
		}
		
		return highestTile;
		
	}
	
	
}
