/*
 * Holds the shared static match state: the board f, the turn, the game-over and CPU flags, the
 * screen mode and the winner. The squares, the CPU, the discs and the cursor all read this state
 * directly. The class seeds the four starting discs, takes touch input by raycasting onto squares,
 * recounts the scores every frame, and draws the scaled title and in-game menus, whose buttons
 * switch modes or reset the match. When ChangePlayer finds that neither player can move, it calls
 * CheckForWinner, which sets winner and opens the menu.
 */
using UnityEngine;
using System;

[Serializable]
public class game : MonoBehaviour {
	
	/// <summary>
	/// The array is 9x9 so that indices 1 to 8 address the board directly; row and column 0 are
	/// unused. A cell holds 0 when empty, 1 for P1 and 2 for P2.
	/// </summary>
	[NonSerialized]
	public static int[,] f;
	[NonSerialized]
	public static int turn;
	public GameObject piecePrefab;
	public int p1Score, p2Score;
	[NonSerialized]
	public static bool noMoreMoves;
	[NonSerialized]
	public static int winner;
	[NonSerialized]
	public static bool CPUmode;
	public GUISkin reversiSkin;
	[NonSerialized]
	public static int gameMode;
	public Texture2D titleBackground;
	public bool ingameMenu, endGameMenu;
	public CPU cpuScript;
	public AudioClip endSound, selectSound, placeSound, noMove;
	public int tx, ty;
	public LayerMask fieldLayer;
	
	public virtual void Awake () {
		
		f = new int[9,9]; 
		turn = (int)Player.P1;
		gameMode = (int)GameMode.title;
		cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
	
	}
	
	/// <summary>
	/// Runs after every square's Awake has tagged itself, so BoardSetup can find the centre squares
	/// by tag.
	/// </summary>
	public virtual void Start () {
		
		BoardSetup();
	}

	public virtual void Update () {
		GetScore();
		
		if(gameMode == (int)GameMode.game) {
			if(!noMoreMoves) {
				if(Input.touchCount > 0) {
					// Only the first touch is used, and the ray can hit only colliders on
					// fieldLayer within 100 units.
					Ray ray = Camera.mainCamera.ScreenPointToRay(Input.touches[0].position);
					RaycastHit hit = new RaycastHit();
					if(Physics.Raycast(ray,out hit,100,fieldLayer)) {
						field fieldScript = (field)hit.collider.gameObject.GetComponent(typeof(field));
						if(f[fieldScript.fx, fieldScript.fy] == 0) 
							fieldScript.CheckForMove();
					}
				}
			}
		}
	}
	public virtual void GetScore () {
		
		p1Score = 0;
		p2Score = 0;
		for(int x = 1; x < 9; x++) {
			for(int y = 1; y < 9; y++) {
				if(f[x,y] == (int)Player.P1) { p1Score++; } 
				if(f[x,y] == (int)Player.P2) { p2Score++; } 
			}
		}
	}
	/// <summary>
	/// Destroys the existing discs before rebuilding the board, because BoardSetup spawns four new
	/// ones. Clearing isSelect lets the CPU move again.
	/// </summary>
	public virtual void ResetGame () {
			
		piece[] piecelist = (piece[])UnityEngine.Object.FindObjectsOfType(typeof(piece));
		foreach (piece oldPiece in piecelist) {
			UnityEngine.Object.DestroyImmediate(oldPiece.gameObject);
		}
		f = new int[9,9]; 
		BoardSetup();
		winner = 0;
		noMoreMoves = false;
		p1Score = 0;
		p2Score = 0;
		turn = (int)Player.P1;
		CPU.isSelect = false;
		ingameMenu = false;
		endGameMenu = false;

	}

	public virtual void BoardSetup () {
		((field)GameObject.FindWithTag("44").GetComponent(typeof(field))).Set((int)Player.P2,true);
		((field)GameObject.FindWithTag("45").GetComponent(typeof(field))).Set((int)Player.P1,true);
		((field)GameObject.FindWithTag("54").GetComponent(typeof(field))).Set((int)Player.P1,true);
		((field)GameObject.FindWithTag("55").GetComponent(typeof(field))).Set((int)Player.P2,true);
	}

	/// <summary>
	/// A tie stores Win.draw, while a win stores the Player code, which equals the matching Win
	/// value. Setting ingameMenu shows the reset and main-menu buttons.
	/// </summary>
	public virtual void CheckForWinner () {
		
		GetScore();
		if(p1Score < p2Score) {
			winner = (int)Player.P2;
			PlayClip(endSound);
		}
		if(p1Score > p2Score) {
			winner = (int)Player.P1;
			PlayClip(endSound);
		}
		if(p1Score == p2Score) {
			winner = (int)Win.draw;
			PlayClip(endSound);
		}
		ingameMenu = true;
	}
	
	public virtual void OnGUI () {
		
		GUI.skin = reversiSkin;
		// All the rectangles below are laid out for an 800x550 screen and then scaled to the real
		// screen; at 1600x1100, for example, both factors are 2.
		float h = UnityEngine.Screen.height / 550f;
		float w =  UnityEngine.Screen.width / 800f;
		GUI.matrix = Matrix4x4.Scale(new Vector3 (w, h, 1));
		
		if (gameMode == (int)GameMode.title) {
			GUI.DrawTexture(new Rect(0,0,800,550), titleBackground, ScaleMode.ScaleToFit);
			GUI.Label(new Rect(184,40,512,128),string.Empty,"reversi");
			if(GUI.Button (new Rect(229,320,341,60),string.Empty,"oneplayer")) {
				CPUmode = true;
				gameMode = (int)GameMode.game;
				PlayClip(selectSound);
			}
			
			if(GUI.Button (new Rect(207,400,386,60),string.Empty,"twoplayers")) {
				CPUmode = false;
				gameMode = (int)GameMode.game;
				PlayClip(selectSound);
			}
		}
		
		if (gameMode == (int)GameMode.game) {
			GUI.Label(new Rect(20,20,110,50),string.Empty+p1Score,"p1score");
			GUI.Label(new Rect(670,20,110,50),string.Empty+p2Score,"p2score");
			if(turn == (int)Player.P1)
				GUI.Label(new Rect(132,32,24,24), string.Empty, "playerturn");
			if(turn == (int)Player.P2)
				GUI.Label(new Rect(643,32,24,24), string.Empty, "playerturn");
		
			if(GUI.Button(new Rect(20,256,64,64),string.Empty, "arrow")) {
				if(ingameMenu)
					ingameMenu = false;
				else
					ingameMenu = true;
			}
		
			// The menu also appears once noMoreMoves is set, so a finished game always offers the
			// reset and main-menu buttons.
			if(ingameMenu || endGameMenu || noMoreMoves) {
				GUI.Label(new Rect(278,316,248,136), string.Empty, "ingamemenuback");
					if(GUI.Button(new Rect(342,332,119,45),string.Empty, "reset")) {
						ResetGame();
						PlayClip(selectSound);
					}
					
					if(GUI.Button(new Rect(290,392,224,45),string.Empty, "mainmenu")) {
						ResetGame();
						gameMode = (int)GameMode.title;
						PlayClip(selectSound);
					}
			}
			
			// winner stays 0 while the game is still running.
			switch (winner) {
				case (int)Win.P1:
					GUI.Label(new Rect(20,80,124,37), string.Empty, "p1winner");
					break;
				case (int)Win.P2:
					GUI.Label(new Rect(654,80,124,37), string.Empty, "p2winner");
					break;	
				case (int)Win.draw:
					GUI.Label(new Rect(360,17,87,37), string.Empty, "draw");
					break;
			}
		}
	}

	public virtual void PlayClip (AudioClip clip) {
		this.audio.PlayOneShot(clip);
	}
}
