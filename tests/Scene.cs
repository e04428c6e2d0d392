using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scene before each test, and sets boards in game.f.</summary>
public abstract class Scene {
	protected Scene () {
		Host.Load();
		Host.Frame();
	}

	/// <summary>An empty board but for the discs given as x, y, player triples.</summary>
	protected static void Board (int turn, params int[] discs) {
		game.f = new int[9, 9];
		for (int i = 0; i < discs.Length; i += 3)
			game.f[discs[i], discs[i + 1]] = discs[i + 2];
		game.turn = turn;
	}

	protected static field Square (int x, int y) {
		return (field)GameObject.Find("f" + x + y).GetComponent(typeof(field));
	}

	/// <summary>Runs each command through the example and returns the screen after the last.
	/// </summary>
	protected static string Run (params string[] commands) {
		foreach (string command in commands)
			Host.Run(command);
		return Host.Show();
	}
}
