using System;
using System.Diagnostics;
using Xunit;

// Each test runs the built example as a user does.
public class JobTests
{
	static string Run (string args)
	{
		// Program.dll is looked for beside the test assembly.
		return Process.Start (new ProcessStartInfo ("dotnet", AppContext.BaseDirectory + "Program.dll " + args) { RedirectStandardOutput = true }).StandardOutput.ReadToEnd ();
	}

	[Fact]
	public void PressGathersTheSlice ()
	{
		Assert.Contains ("z: -3.5\nCube001\nCube011\nCube002\nCube012\nLEFT PRESS Cube020 0\nPosition (132.0, 190.0, 0.0)\n", Run ("132 190 0.1"));
	}

	// A quarter turn: about x from the front, y from the top (not the front, when near it), z from the right.
	[Theory]
	[InlineData ("132 190 2", "Cube002 (-2.5, 2.5, 2.5)")]
	[InlineData ("296 226 2", "Cube022 (2.5, 2.5, 2.5)")]
	[InlineData ("291 222 2", "Cube212 (2.5, 0.0, 2.5)")]
	[InlineData ("326 196 2", "Cube000 (2.5, -2.5, -2.5)")]
	public void HoldTurnsTheSlice (string press, string piece)
	{
		Assert.Contains (piece, Run (press));
	}

	[Fact]
	public void ReleaseCompletesTheTurn ()
	{
		string output = Run ("132 190 0.9 326 196 0.1");
		Assert.Contains ("DrawRay (-2.5, 2.5, -2.5) (0.0, 10.0, 0.0)\n", output);
		Assert.Contains ("LEFT PRESS Cube220 1\n", output);
		Assert.Contains ("Cube001 (-2.5, 0.0, 2.5)\n", output);
	}

	[Fact]
	public void PressBesideTheCubeTurnsNothing ()
	{
		string output = Run ("700 500 0.3");
		Assert.DoesNotContain ("LEFT PRESS", output);
		Assert.Contains ("LEFT UP\n", output);
		// A run with no mouse input ends with the starting layout, so this checks that no piece
		// moved.
		Assert.EndsWith (Run (""), output);
	}

	[Fact]
	public void RaycastTestDrawsEveryFrame ()
	{
		// Split yields one more part than matches: 0.3 s runs 3 + 1 frames, which is four draws
		// and five parts.
		Assert.Equal (5, Run ("700 500 0.3").Split ("DrawRay (6.0, 6.0, -20.0) (0.0, 1.0, 0.0)\n").Length);
	}
}
