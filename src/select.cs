/*
 * Provides a keyboard cursor for two-player play. The arrow keys move it within columns and rows 1
 * to 8, starting at column 4, row 3, and Enter or Space clicks the square under it through
 * field.Click. It sits over its square only on P2's turn; otherwise, and whenever the CPU plays or
 * the game is over, it is moved to (0,-5,0).
 */
using UnityEngine;
using System;

[Serializable]
public class select : MonoBehaviour {
	
	public int posx;
	public int posy;
	
	public virtual void Start () {
		
		posx = 4;
		posy = 3;
	}

	public virtual void Update () {
		if(game.gameMode == (int)GameMode.game) {
			if(!game.CPUmode && !game.noMoreMoves) {
				if(Input.GetKeyUp(KeyCode.UpArrow)) {
					if(posy + 1 < 9)
						posy++;
				}
				
				if(Input.GetKeyUp(KeyCode.DownArrow)) {
					if(posy - 1 > 0)
						posy--;
				}
				
				if(Input.GetKeyUp(KeyCode.LeftArrow)) {
					if(posx - 1 > 0)
						posx--;
				}
				
				if(Input.GetKeyUp(KeyCode.RightArrow)) {
					if(posx + 1 < 9)
						posx++;
				}
				
				if(game.turn == (int)Player.P2)
					SetSelectPosition();
				else
					transform.position = new Vector3 (0,-5,0);
				
				if(Input.GetKeyUp (KeyCode.Return) || Input.GetKeyUp(KeyCode.Space)) {
					SetPiece();
				}
			}
			else
				transform.position = new Vector3 (0,-5,0);
		}
	}

	public virtual void SetSelectPosition () {
	
		Vector3 tempPos = new Vector3();
		String fieldTag = null;
		// This matches the tag that each square sets on itself from its own name.
		fieldTag = CreateTag(posx,posy);
		tempPos = GameObject.FindWithTag(fieldTag).transform.position;
		transform.position = tempPos;
	}

	//Function to create tags
	public virtual string CreateTag (int x, int y) {
		
		return x.ToString() + y.ToString();
	}

	public virtual void SetPiece () {
		
		string fieldTag = null;
		fieldTag = CreateTag(posx,posy);
		
		((field)GameObject.FindWithTag(fieldTag).GetComponent(typeof(field))).Click();
	}
}
