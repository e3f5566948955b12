/*
 * Drives the game through click, move and wait commands given to Program.Do, and checks both the
 * screen text each command returns and everything written to the console, where Debug.Log and the
 * AudioSource stub write. xUnit builds a fresh instance for each test, so the constructor
 * redirects the console and calls Program.Load before every test. The engine's object list is
 * static, so each test relies on that reload to begin from the same scene.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Collects one test's console output, so assertions can search for the Start, play and stop
	/// lines written while it ran.
	/// </summary>
	System.IO.StringWriter console = new ();

	public GameTests ()
	{
		System.Console.SetOut (console);
		Program.Load ();
	}

	static string[] Discs (string screen)
	{
		// Keeps only the "x y" part of each "disc x y" entry, in screen order, so a result can be
		// pasted straight into a click or move command.
		return Regex.Matches (screen, @"disc (\d+ \d+)").Select (m => m.Groups [1].Value).ToArray ();
	}

	/// <summary>
	/// Clicks the point these tests use as the start button, then waits 1.1 s;
	/// DiscsComeThreeAtATimeInTheBox shows the first discs appear between 0.8 and 1.1 s after that
	/// click, so the returned screen already lists them.
	/// </summary>
	static string StartGame ()
	{
		Program.Do ("click 370 275");
		return Program.Do ("wait 1.1");
	}

	[Fact]
	public void StartShowsTheGamePanel ()
	{
		Program.Do ("click 370 275");
		Assert.Contains ("Start\nplay GameManager", console.ToString ());
		Assert.Contains ("时间:19.9秒", Program.Do ("wait 0.1"));
	}

	[Fact]
	public void DiscsComeThreeAtATimeInTheBox ()
	{
		Assert.Empty (Discs (Program.Do ("wait 2")));
		Program.Do ("click 370 275");
		Assert.Empty (Discs (Program.Do ("wait 0.8")));
		Assert.Equal (3, Discs (Program.Do ("wait 0.3")).Length);
		foreach (Collider c in Object.FindObjectsOfType<Collider> ()) {
			Vector3 p = c.gameObject.transform.position;
			Assert.True (p.x >= -6 && p.x <= 6 && p.y >= 1 && p.y <= 4 && p.z >= 7 && p.z <= 13);
		}
	}

	[Fact]
	public void AimRunsTheLineToTheDisc ()
	{
		string disc = Discs (StartGame ()) [0];
		Assert.Contains ("line " + disc + "\n", Program.Do ("move " + disc));
	}

	[Fact]
	public void ShootingScoresAndTheDiscLeaves ()
	{
		string disc = Discs (StartGame ()) [0];
		Assert.Contains ("分数：0分", Program.Do ("click 5 5"));
		Assert.Contains ("分数：1分", Program.Do ("click " + disc));
		Program.Do ("click " + disc);
		Assert.Single (Regex.Matches (console.ToString (), "play Gun"));
		Assert.Equal (6, Discs (Program.Do ("wait 2.5")).Length);
		string[] discs = Discs (Program.Do ("wait 0.7"));
		Assert.Equal (8, discs.Length);
		Assert.Contains ("分数：2分", Program.Do ("click " + discs [0]));
	}

	[Fact]
	public void TimeUpShowsTheTotal ()
	{
		Program.Do ("click " + Discs (StartGame ()) [0]);
		string screen = Program.Do ("wait 19");
		Assert.Contains ("总分数：1 ", screen);
		Assert.DoesNotContain ("时间", screen);
		Assert.Contains ("stop GameManager", console.ToString ());
		string disc = Discs (screen).Last ();
		screen = Program.Do ("move " + disc);
		Assert.DoesNotContain ("line " + disc + "\n", screen);
		Assert.Equal (Discs (screen), Discs (Program.Do ("wait 2")));
	}

	[Fact]
	public void PlayAgainStartsFromTwentyAndZero ()
	{
		Program.Do ("click " + Discs (StartGame ()) [0]);
		Program.Do ("wait 19");
		string screen = Program.Do ("click 370 245");
		Assert.Contains ("开始游戏 360 270 red", screen);
		Assert.DoesNotContain ("再来一次", screen);
		string disc = Discs (screen) [0];
		Program.Do ("click " + disc);
		Assert.Contains ("时间:19.9秒", Program.Do ("click 370 275"));
		Assert.Contains ("分数：1分", Program.Do ("click " + disc));
		Assert.Equal (2, Regex.Matches (console.ToString (), "play Gun").Count);
	}
}
