/*
 * Integer codes for screens, players and results, matching board cell values.
 */
using UnityEngine;
using System;

[Serializable]
public enum GameMode {
	title = 0, game = 1 
}

[Serializable]
public enum Player {
	P1 = 1, P2 = 2
}

[Serializable]
public enum Win {
	P1 = 1, P2 = 2, draw = 3
}
