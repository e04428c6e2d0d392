/*
 * Checks field's run search and flipping, and CPU's square scores, directly on boards written into
 * game.f, with no input. FindMoves fills the untyped array FL with strings, which Tags copies out
 * for comparison.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>The move search of field and the square scores of CPU, on boards set in game.f.
/// </summary>
public class RulesTests : Scene {
	static List<string> Tags (field square) {
		List<string> tags = new List<string>();
		for (int i = 0; i < square.FL.length; i++)
			tags.Add((string)square.FL[i]);
		return tags;
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(-1, 0)]
	[InlineData(0, 1)]
	[InlineData(0, -1)]
	[InlineData(-1, 1)]
	[InlineData(1, 1)]
	[InlineData(-1, -1)]
	[InlineData(1, -1)]
	public void EachDirectionFindsTheEnclosedRun (int dx, int dy) {
		// P1 to move, with two P2 discs and then a P1 disc stepping out from (4,4); for direction
		// (1,0), FL should hold 54 then 64, nearest first.
		Board(1, 4 + dx, 4 + dy, 2, 4 + 2 * dx, 4 + 2 * dy, 2, 4 + 3 * dx, 4 + 3 * dy, 1);
		Square(4, 4).FindMoves(2);
		Assert.Equal(new[] { "" + (4 + dx) + (4 + dy), "" + (4 + 2 * dx) + (4 + 2 * dy) }, Tags(Square(4, 4)));
	}

	[Fact]
	public void AMoveFlipsTheRunsOfAllDirectionsTogether () {
		List<int> discs = new List<int>();
		int[] steps = { 1, 0, -1 };
		foreach (int dx in steps) {
			foreach (int dy in steps) {
				if (dx != 0 || dy != 0)
					discs.AddRange(new[] { 4 + dx, 4 + dy, 2, 4 + 2 * dx, 4 + 2 * dy, 2, 4 + 3 * dx, 4 + 3 * dy, 1 });
			}
		}
		Board(1, discs.ToArray());
		// Eight runs of two P2 discs give 16 flips; afterwards P1 owns those 16, the eight end
		// discs and (4,4), so the 1s sum to 25.
		Assert.Equal(16, Square(4, 4).CPUEvaluate(2));
		Square(4, 4).CheckForMove();
		int p1Discs = 0;
		foreach (int disc in game.f) {
			Assert.NotEqual(2, disc);
			p1Discs += disc;
		}
		Assert.Equal(25, p1Discs);
	}

	[Theory]
	[InlineData(6, 7, 4, 2, 8, 4, 2)]
	[InlineData(6, 7, 4, 2)]
	[InlineData(5, 6, 4, 1, 7, 4, 2, 8, 4, 1)]
	public void ARunThatMeetsTheEdgeAnEmptySquareOrAnOwnDiscFirstFlipsNothing (int x, params int[] discs) {
		// x 6 with P2 at 7 and 8 runs off the board; x 6 with P2 only at 7 reaches the empty
		// (8,4); x 5 meets P1's (6,4) before any P2 disc.
		Board(1, discs);
		int[,] before = (int[,])game.f.Clone();
		Square(x, 4).FindMoves(2);
		Assert.Equal(0, Square(x, 4).FL.length);
		Square(x, 4).CheckForMove();
		Assert.Equal(before, game.f);
		Assert.Equal(1, game.turn);
	}

	[Fact]
	public void TheCPUAddsTheCornerAndEdgeBonusToSquaresThatFlip () {
		CPU cpu = (CPU)UnityEngine.GameObject.Find("CPU").GetComponent(typeof(CPU));
		// With Load's cornerScore 10 and edgeScore 5, these are 12 for corner (8,1), 7 for edge
		// (1,5) and 2 for inner (4,7), and player 0 scores 0.
		Assert.Equal(2 + cpu.cornerScore, cpu.EvaluateScore(8, 1, 2));
		Assert.Equal(2 + cpu.edgeScore, cpu.EvaluateScore(1, 5, 2));
		Assert.Equal(2, cpu.EvaluateScore(4, 7, 2));
		Assert.Equal(0, cpu.EvaluateScore(1, 1, 0));
	}
}
