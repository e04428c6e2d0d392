/*
 * Each board square knows its own grid position, taken from its object name, and handles placing a
 * disc there. A placement first scans the eight directions from the square and collects into FL
 * the tags of the opposing discs that a disc of the player in game.turn would bracket. If FL is
 * not empty, the square gets a disc, the collected squares are given to the mover, and
 * ChangePlayer passes the turn. ChangePlayer skips a player who has no legal move and ends the
 * game when neither player has one. The CPU reuses the same scan through CPUEvaluate to count the
 * flips for each empty square.
 */
using UnityEngine;
using System;

[Serializable]
public class field : MonoBehaviour {
	
	/// <summary>
	/// fx and fy are parsed from the object name in Awake and are used both as indices into game.f
	/// and to rebuild this square's tag.
	/// </summary>
	public int fieldNo, fx, fy;
	public game gameScript;
	public CPU cpuScript;
	/// <summary>
	/// Holds the tags of the opposing squares found by the last scan; FindMoves and CPUEvaluate
	/// rebuild it, and CheckForMove and Change read it.
	/// </summary>
	public UnityScript.Lang.Array FL;
	

	/// <summary>
	/// The second and third characters of the object name are the column and row digits, and they
	/// become both the tag and fx, fy; if those characters are "45", the tag is "45", fx is 4 and
	/// fy is 5. Tagging here in Awake lets game.BoardSetup and the CPU find squares by tag later.
	/// </summary>
	public virtual void Awake () {
		
		string objectName = this.gameObject.name;

		this.gameObject.tag = objectName.Substring(1, 2);
		fx = int.Parse(objectName[1].ToString());
		fy = int.Parse(objectName[2].ToString());
		gameScript = (game)GameObject.Find("Game").GetComponent("game");
		cpuScript = (CPU)GameObject.Find("CPU").GetComponent("CPU");
	}

	/// <summary>
	/// Shared entry point for the CPU and the keyboard cursor; it does nothing outside play, after
	/// the game has ended, or on an occupied square.
	/// </summary>
	public virtual void Click () {

		if(game.gameMode == (int)GameMode.game) {
			if(!game.noMoreMoves && game.f[fx,fy] == 0) {
				CheckForMove();
			}
		}
	}

	/// <summary>
	/// Writes the owner straight into the board with no flip check; with display true it also
	/// spawns a disc bound to this square, which is how the four starting discs are made.
	/// </summary>
	public virtual void Set (int playerNo, bool display) {
	
		game.f[fx, fy] = playerNo;
		if(display) {
			GameObject spawnPiece = (GameObject)Instantiate(gameScript.piecePrefab,this.transform.position,Quaternion.identity);
			piece pieceScript = (piece)spawnPiece.GetComponent("piece");
			pieceScript.px = fx;
			pieceScript.py = fy;
		}
	}

	/// <summary>
	/// Changes only the board value; a disc already on the square picks up the new colour in its
	/// own Update.
	/// </summary>
	public virtual void Set (int playerNo) {
		game.f[this.fx,this.fy] = playerNo;
	}

	/// <summary>
	/// Places a disc for the player whose turn it is; the empty check keeps a second disc from
	/// being spawned on a taken square.
	/// </summary>
	public virtual void CreatePiece () {
		if(game.f[fx,fy] == 0) {
			GameObject spawnPiece = (GameObject)Instantiate(gameScript.piecePrefab,this.transform.position,Quaternion.identity);
			piece pieceScript = (piece)spawnPiece.GetComponent("piece");
			gameScript.PlayClip(gameScript.placeSound);
			pieceScript.px = fx;
			pieceScript.py = fy;
			game.f[fx, fy] = game.turn;
		}
	}

	/// <summary>
	/// EvaluateFields is passed the opponent of the player who is now to move, because the scans
	/// treat game.turn as the mover; it returns "00" when no empty square would flip anything. On
	/// "00" the turn goes back and the other player is checked; if that check also gives "00", the
	/// game ends and the winner is scored.
	/// </summary>
	public virtual void ChangePlayer () {
		string move;
		
		if(game.turn == (int)Player.P1) {
			game.turn = (int)Player.P2; 
			move = cpuScript.EvaluateFields((int)Player.P1);
		}
		else {
			game.turn = (int)Player.P1;
			move = cpuScript.EvaluateFields((int)Player.P2);
		}
		
		if(move == "00") {
			gameScript.PlayClip(gameScript.noMove);
			if(game.turn == (int)Player.P1) {
				game.turn = (int)Player.P2;
				move = cpuScript.EvaluateFields((int)Player.P1);	
			}
			else {
				game.turn = (int)Player.P1;
				move = cpuScript.EvaluateFields((int)Player.P2);
			}
			
			if (move == "00") {
				game.noMoreMoves = true;
				gameScript.CheckForWinner();
			}
		}
		// Reached on every path, so the CPU is released to pick again whether the turn passed, was
		// skipped, or the game ended.
		CPU.isSelect = false;
	}

	/// <summary>
	/// The scan is given the opponent's number, since it looks for that player's discs bracketed by
	/// a game.turn disc. Order matters here: Change reads game.turn to recolour the flipped
	/// squares, so it must run before ChangePlayer switches the turn.
	/// </summary>
	public virtual void CheckForMove () {
		
		if(game.turn == (int)Player.P1)
			FindMoves((int)Player.P2);
		else
			FindMoves((int)Player.P1);
	
		// A move is legal only if it would flip at least one disc.
		if(FL.length > 0) {
			CreatePiece();
			Change(); //From FieldList
			ChangePlayer();
		}
	}

	/// <summary>
	/// Runs the same scan as FindMoves and returns the total number of discs a move here would flip
	/// across all eight directions; as a side effect it overwrites FL.
	/// </summary>
	public virtual int CPUEvaluate (int a) {
		FL = new UnityScript.Lang.Array();
		FindRight(a);
		FindLeft(a);
		FindUp(a);
		FindDown(a);
		FindUpLeft(a);
		FindUpRight(a);
		FindDownLeft(a);
		FindDownRight(a);
		return FL.length;
	}

	/// <summary>
	/// Rebuilds FL from scratch, so tags from an earlier scan are never reused.
	/// </summary>
	public virtual void FindMoves (int a) {
		
		FL = new UnityScript.Lang.Array();
		FindRight(a);
		FindLeft(a);
		FindUp(a);
		FindDown(a);
		FindUpLeft(a);
		FindUpRight(a);
		FindDownLeft(a);
		FindDownRight(a);
	}

	/// <summary>
	/// Walks right, starting from the next square. An edge or an empty square fails the line, each
	/// playerNo disc is queued, and a game.turn disc ends the line, failing it if nothing was
	/// queued. Only a successful line adds its queue to FL. Example: with fx 3, game.turn 1 and
	/// playerNo 2, if columns 4 and 5 hold 2 and column 6 holds 1, the tags for columns 4 and 5 are
	/// added and true is returned.
	/// </summary>
	public virtual bool FindRight (int playerNo) {
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx + 1;
		yValue = fy;
		
		while(isSearching) {
			if(xValue > 8) { // So it doesn't check fields out of bounds
				isSearching = false;
				failedMove = true;
			}
			else {
				fieldValue = game.f[xValue,yValue]; //Getting the value of the field
				// None of the later checks can match 0, since the player codes are 1 and 2.
				if(fieldValue == 0) { 
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) { //Found an enemy piece
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag); //Add to the temporary array
				}
				
				if(fieldValue == game.turn && fieldsFlipped == 0) //If the field has one of the current player piece and the current player is right next to it, it stops going in that direction
					{ isSearching = false; failedMove = true; } 
				if(fieldValue == game.turn && fieldsFlipped > 0) //If the field the has current player piece and there is a enemy piece between the two "squares"
					isSearching = false; 
			}
			xValue++;

		}
		
		if(!failedMove) {
			FL = FL.Concat(TempList); //Then it concat it with the entire list
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Follows the same rules as FindRight, walking toward column 1.
	/// </summary>
	public virtual bool FindLeft(int playerNo) 
	{
		UnityScript.Lang.Array TempList= new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx - 1;
		yValue = fy;
		while(isSearching) {
			if(xValue < 1) {
				isSearching = false;
				failedMove = true;
			}
			else {
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
				
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;
			}
			xValue--;
		}
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Follows the same rules as FindRight, walking toward increasing fy.
	/// </summary>
	public virtual bool FindUp(int playerNo) 
	{
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx;
		yValue = fy + 1;
		
		while(isSearching) {
			if(yValue > 8) {
				isSearching = false;
				failedMove = true;
			}
			else {
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
				
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;
			}
			yValue++;
		}
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Follows the same rules as FindRight, walking toward decreasing fy.
	/// </summary>
	public virtual bool FindDown(int playerNo) 
	{
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx;
		yValue = fy - 1;
		
		while(isSearching) {
			if(yValue < 1) {
				isSearching = false;
				failedMove = true;
			}
			else {
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}

				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;
			}
			yValue--;
		}
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}

	/// <summary>
	/// Walks diagonally, with fx falling and fy rising at each step; if either index leaves the
	/// range 1 to 8, the line fails.
	/// </summary>
	public virtual bool FindUpLeft(int playerNo) 
	{
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx - 1;
		yValue = fy + 1;
		while(isSearching) {
			if(xValue < 1 || yValue > 8) {
				isSearching = false;
				failedMove = true;
			}
			else {			
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;		
			}
			xValue--; 
			yValue++;
		}	
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}

	/// <summary>
	/// Walks diagonally, with both indices rising; passing 8 on either one fails the line.
	/// </summary>
	public virtual bool FindUpRight(int playerNo) 
	{
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx + 1;
		yValue = fy + 1;	
		while(isSearching) {
			if(xValue > 8 || yValue > 8) {
				isSearching = false;
				failedMove = true;
			}
			else {			
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;		
			}
			xValue++; 
			yValue++;

		}	
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Walks diagonally, with both indices falling; going below 1 on either one fails the line.
	/// </summary>
	public virtual bool FindDownLeft(int playerNo) 
	{
		UnityScript.Lang.Array TempList = new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx - 1;
		yValue = fy - 1;		
		while(isSearching) {
			if(xValue < 1 || yValue < 1) {
				isSearching = false;
				failedMove = true;
			}
			else {		
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
					
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;		
			}
			xValue--; 
			yValue--;

		}	
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Walks diagonally, with fx rising and fy falling; either index leaving the range 1 to 8 fails
	/// the line.
	/// </summary>
	public virtual bool FindDownRight(int playerNo) 
	{
		UnityScript.Lang.Array TempList= new UnityScript.Lang.Array();
		int xValue, yValue;
		int fieldValue, fieldsFlipped = 0;
		bool isSearching = true, failedMove = false;
		string tag = null;
		
		xValue = fx + 1;
		yValue = fy - 1;
		
		while(isSearching) {
			if(xValue > 8 || yValue < 1) {
				isSearching = false;
				failedMove = true;
			}
			else {
				fieldValue = game.f[xValue,yValue];
				if(fieldValue == 0) {
					isSearching = false;
					failedMove = true;
				}
				
				if(fieldValue == playerNo) {
					fieldsFlipped++;
					tag = CreateTag(xValue,yValue);
					TempList.Add(tag);
				}
					
				if(fieldValue == game.turn && fieldsFlipped == 0)
					{ isSearching = false; failedMove = true; }
				if(fieldValue == game.turn && fieldsFlipped > 0)
					isSearching = false;		
			}
			xValue++; 
			yValue--;

		}	
		
		if(!failedMove) {
			FL = FL.Concat(TempList);
			return true; 
		}
		else
			return false;
	}
	
	/// <summary>
	/// Gives every square collected in FL to game.turn, so it must run while the mover still holds
	/// the turn. Each tag maps back to a square because Awake tagged every square from its name.
	/// </summary>
	public virtual void Change () {
		
		for(int i = 0; i < FL.length; i++) {
			((field)GameObject.FindWithTag((string)FL[i]).GetComponent(typeof(field))).Set(game.turn);
		}
	}
	
	/// <summary>
	/// Joins the two digits; for coordinates 1 to 8 this matches the tags set in Awake, and (0,0)
	/// yields "00", which EvaluateFields returns when no move exists.
	/// </summary>
	public virtual string CreateTag (int x, int y) {
		
		return x.ToString() + y.ToString();
	}
}
