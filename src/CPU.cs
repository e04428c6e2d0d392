using UnityEngine;
using System;

[Serializable]
public class CPU : MonoBehaviour {

	[HideInInspector]
	public float counter;
	public float delayTime;
	[NonSerialized]
	public static bool isSelect;
	
	public int[,] fieldValue;
	public int cornerScore;
	public int edgeScore;
	public int opponentScore;

	public virtual void Update () {
		// The CPU moves only in one-player mode, on P2's turn, and only once isSelect has been
		// cleared by field.ChangePlayer.
		if (game.gameMode == (int)GameMode.game) {
			if (game.CPUmode && !game.noMoreMoves && game.turn == (int)Player.P2 && !isSelect) {
				// The counter counts in seconds, so the CPU waits delayTime seconds before each
				// move.
				if (counter >= delayTime) {
					counter = 0;
					isSelect = true;
					// Passing P1 means P1 discs are the ones to be flipped, because game.turn is
					// already P2.
					string moveTag = EvaluateFields((int)Player.P1);
					// "00" means no square scored above zero, so the CPU has no legal move.
					if (moveTag != "00")
						((field)GameObject.FindWithTag(moveTag).GetComponent(typeof(field))).Click();
					else
						game.noMoreMoves = true;
				}
				else
					counter += Time.deltaTime;
			}
		}
	}
	
	//Function to  evaluate all the possible fields for the CPU
	public virtual string EvaluateFields (int playerNo) { 	
		
		// The board is 9x9 so it can be indexed 1..8 directly; index 0 is never scored.
		fieldValue = new int[9,9]; 
		String moveTag = null;
		int fieldPoint = 0, greatestPoints = 0, favoredX = 0, favoredY = 0;
		field fieldScript = null;
		
		for(int x = 1; x < 9; x++) {	
			for(int y = 1; y < 9; y++) {
				if(game.f[x,y] == 0) {
					moveTag = CreateTag(x,y);
					fieldScript = (field)GameObject.FindWithTag(moveTag).GetComponent("field");
					fieldPoint = fieldScript.CPUEvaluate(playerNo);
					// If opponentScore is zero, every square scores zero and the CPU treats the
					// board as having no moves.
					fieldPoint *= opponentScore;
					fieldPoint = EvaluateScore(x,y,fieldPoint); //See in case if the field is corner
					fieldValue[x,y] = fieldPoint;
				}
				else
					fieldValue[x,y] = 0;
			}
		}
		for(int x = 1; x < 9; x++) {
			for(int y = 1; y < 9; y++) {
				// The strict comparison keeps the first best square in x-then-y order, and skips
				// squares scoring zero or less.
				if(greatestPoints < fieldValue[x,y]) //Find the greatests score for CPU
				{
					greatestPoints = fieldValue[x,y];
					favoredX = x;
					favoredY = y;
				}
			}
		}
		// If nothing scored above zero, favoredX and favoredY stay 0 and the tag is "00".
		return CreateTag(favoredX,favoredY);
	}
	
	//Function to evaluate if the field is favored
	public virtual int EvaluateScore (int x, int y, int fieldPoint) {
		
		// Only squares that flip something get a bonus, so an illegal corner still scores zero.
		if(fieldPoint > 0)
		{ 		
			if((x == 1 && y == 1)||(x == 1 && y == 8)||(x == 8 && y == 1)||(x == 8 && y == 8)) { //If it's a corner
				fieldPoint += cornerScore;
				return fieldPoint;
			}
			else if(x == 1 || y == 1 || x == 8  || y == 8) { //If it's on the edge board
				fieldPoint += edgeScore;
				return fieldPoint;
			}
		}
		return fieldPoint;
	}

	//Function to tag the fields
	public virtual string CreateTag (int x, int y) {
		
		// The tag is the two coordinate digits joined, e.g. (4,5) gives "45"; this matches the
		// tags set in field.Awake.
		return x.ToString() + y.ToString();
	}
}
