/*
 * Plays the game as a user does: the base constructor loads the scene and runs one frame, each
 * command goes through Host.Run, and the asserts read the printed screen, the static board game.f,
 * game.turn and the cursor. Tests that need a set position call Board after the mode button, which
 * overwrites game.f and the turn. Screen rows are matched literally, so their strings follow
 * Show's layout of a row number, then four characters a square.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game as a player plays it, through the example's scene, frames and screen.</summary>
public class GameTests : Scene {
	/// <summary>
	/// OnePlayer lies inside the oneplayer rect 229,320 341x60 that the first test checks;
	/// TwoPlayers and Arrow hit the two-player title button and the in-game menu arrow.
	/// </summary>
	const string OnePlayer = "click 300 350", TwoPlayers = "click 400 430", Arrow = "click 50 280";

	/// <summary>
	/// The select object's position: x and z name the square, and y is -5 at the start and after a
	/// keyboard move is played.
	/// </summary>
	static Vector3 Cursor () {
		return GameObject.Find("select").transform.position;
	}

	[Theory]
	[InlineData(OnePlayer, true)]
	[InlineData(TwoPlayers, false)]
	public void TheTitleButtonsStartTheGameInTheirMode (string button, bool cpuMode) {
		Assert.Contains("button oneplayer at 229,320 341x60", Host.Show());
		string screen = Run(button);
		Assert.Equal((int)GameMode.game, game.gameMode);
		Assert.Equal(cpuMode, game.CPUmode);
		Assert.Contains("sound select", screen);
		Assert.DoesNotContain("oneplayer", screen);
	}

	[Fact]
	public void TheGameOpensWithFourDiscsAndP1ToMove () {
		string screen = Run(TwoPlayers);
		Assert.Contains("5 ..  ..  ..  p1  p2  ..  ..  .. ", screen);
		Assert.Contains("4 ..  ..  ..  p2  p1  ..  ..  .. ", screen);
		Assert.Contains("label p1score 2 at", screen);
		Assert.Contains("label p2score 2 at", screen);
		Assert.Contains("label playerturn at 132,32", screen);
	}

	[Fact]
	public void ATouchOnALegalSquareFlipsAndPassesTheTurn () {
		string screen = Run(TwoPlayers, "touch 3 4");
		Assert.Contains("4 ..  ..  p1  p1  p1  ..  ..  .. ", screen);
		Assert.Contains("label p1score 4 at", screen);
		Assert.Contains("label playerturn at 643,32", screen);
		Assert.Contains("sound place", screen);
	}

	[Fact]
	public void ATouchThatEnclosesNothingOrLandsOnADiscChangesNothing () {
		Run(TwoPlayers);
		// (4,4) holds P2's disc, and these discs give it a P2 then P1 run to the left, so only its
		// being taken keeps it from being a move; (1,1) has no disc beside it at all.
		game.f[3, 4] = 2;
		game.f[2, 4] = 1;
		int[,] before = (int[,])game.f.Clone();
		string screen = Run("touch 1 1", "touch 4 4");
		Assert.Equal(before, game.f);
		Assert.Equal(1, game.turn);
		Assert.DoesNotContain("sound", screen);
	}

	[Fact]
	public void InTwoPlayerModeTheArrowsMoveTheCursorAndReturnOrSpacePlays () {
		Run(TwoPlayers);
		Assert.Equal(-5, Cursor().y);
		Run("touch 3 4");
		Assert.Equal(new Vector3(4, 0, 3), Cursor());
		// Four lefts from x 4 end at 1, and three downs from z 3 end at 1, so the last press each
		// way is held at the board's edge.
		Run("key LeftArrow", "key LeftArrow", "key LeftArrow", "key LeftArrow", "key DownArrow", "key DownArrow", "key DownArrow");
		Assert.Equal(new Vector3(1, 0, 1), Cursor());
		// Two rights and two ups reach (3,3), where Return plays P2's disc, enclosing P1's (4,4)
		// against P2's (5,5).
		Run("key RightArrow", "key RightArrow", "key UpArrow", "key UpArrow", "key Return");
		Assert.Equal(2, game.f[3, 3]);
		Assert.Equal(-5, Cursor().y);
		Run("touch 3 2", "key LeftArrow", "key UpArrow", "key Space");
		Assert.Equal(2, game.f[2, 4]);
		Assert.Equal(1, game.turn);
	}

	[Fact]
	public void TheCPUWaitsItsDelayThenPlaysACornerBeforeAnEdgeBeforeAnInnerSquare () {
		Run(OnePlayer);
		// P2 can play the corner 11, the edge 85 and the inner squares 55 and 47, which flips most.
		int[] inner = { 4, 4, 1, 4, 5, 1, 4, 6, 1, 4, 3, 2 }, edge = { 7, 5, 1, 6, 5, 2 };
		Board(2, new[] { 2, 2, 1, 3, 3, 2 }.Concat(inner).Concat(edge).ToArray());
		// Two frames of 0.25 s pass without the corner; the four frames of the next wait bring it.
		Run("wait 0.5");
		Assert.Equal(0, game.f[1, 1]);
		Run("wait 1");
		Assert.Equal(2, game.f[1, 1]);
		// Without the corner, P2 keeps the edge (8,5), which flips only (7,5), and (4,7), which
		// flips three discs of column 4; the edge is still chosen.
		Board(2, inner.Concat(edge).ToArray());
		Run("wait 1.5");
		Assert.Equal(2, game.f[8, 5]);
		Assert.Equal(0, game.f[4, 7]);
	}

	[Fact]
	public void APlayerWithNoMoveIsPassed () {
		Run(TwoPlayers);
		// P1's move at (3,1) flips (2,1), leaving P2 nothing to enclose, while P1 can still
		// enclose (2,8) from (3,8), so play returns to P1.
		Board(1, 1, 1, 1, 2, 1, 2, 1, 8, 1, 2, 8, 2);
		string screen = Run("touch 3 1");
		Assert.Contains("sound noMove", screen);
		Assert.Equal(1, game.turn);
		Assert.False(game.noMoreMoves);
	}

	[Theory]
	[InlineData(1, "label p1winner")]
	[InlineData(3, "label draw", 8, 6, 2, 8, 7, 2, 8, 8, 2)]
	[InlineData(2, "label p2winner", 8, 5, 2, 8, 6, 2, 8, 7, 2, 8, 8, 2)]
	public void WhenNeitherCanMoveTheGameEndsWithTheWinnerAndTheMenu (int winner, string label, params int[] discs) {
		Run(TwoPlayers);
		// After P1 plays (3,1), row 1 holds three P1 discs; no, three or four P2 discs on column 8
		// make P1 win, draw or lose, and neither side can move.
		Board(1, new[] { 1, 1, 1, 2, 1, 2 }.Concat(discs).ToArray());
		string screen = Run("touch 3 1");
		Assert.True(game.noMoreMoves);
		Assert.Equal(winner, game.winner);
		Assert.Contains(label, screen);
		Assert.Contains("sound end", screen);
		Assert.Contains("label ingamemenuback", screen);
	}

	[Fact]
	public void TheMenuOpensAndClosesAndResetsOrGoesToTheTitle () {
		Run(TwoPlayers, "touch 3 4");
		Assert.Contains("label ingamemenuback", Run(Arrow));
		Assert.DoesNotContain("ingamemenuback", Run(Arrow));
		// click 400 350 is the menu's reset button: the board goes back to the opening, with P1 to
		// move.
		string screen = Run(Arrow, "click 400 350");
		Assert.Contains("4 ..  ..  ..  p2  p1  ..  ..  .. ", screen);
		Assert.Equal(1, game.turn);
		Assert.DoesNotContain("ingamemenuback", screen);
		// click 400 410 leaves for the title screen.
		Run("touch 3 4", Arrow, "click 400 410");
		Assert.Equal((int)GameMode.title, game.gameMode);
		Assert.Equal(1, game.f[4, 5]);
		Assert.Contains("button oneplayer", Host.Show());
	}
}
