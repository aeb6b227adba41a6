/*
 * Exercises the scanner game end to end through the host: each test starts in scene 0, sends the
 * commands a player would through Program.Command, and checks the text that Program.Screen
 * returns. Helpers read the first screen line as the list of shown names, drive a scan one frame
 * at a time, or set a reading on the chefe's Tudo and run one frame. Some tests reach into scene
 * objects directly to set limits or show panels, then call Program.Frame so the scripts react
 * before the screen is read.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// Drives the host's own scenes and frames with the program's commands and reads its screen. One
/// class, so that no two tests share the engine at once; each has its own PlayerPrefs file.
/// </summary>
public class JobTests
{
	public JobTests()
	{
		// xUnit builds a new instance for each test, so each test gets a new prefs file name
		// before Start. Static engine state such as Time.time is not reset and carries over
		// between tests.
		Environment.SetEnvironmentVariable("PLAYERPREFS", Guid.NewGuid() + ".txt");
		Program.Start();
	}

	static Tudo Chefe
	{
		// Only scene 1 builds chefe; in scene 0 Find returns null and this throws.
		get { return Program.Find("chefe").GetComponent<Tudo>(); }
	}

	static string Do(params string[] lines)
	{
		// Only the screen after the last line is returned; with no lines the result is the empty
		// string.
		var screen = "";
		foreach (var line in lines) screen = Program.Command(line);
		return screen;
	}

	static string[] Shown(string screen)
	{
		// A first line such as "scene 1: chefe obj ..." splits into "scene", "1:" and exact object
		// names, so Contains tells "sett" from "setts".
		return screen.Split('\n')[0].Split(' ');
	}

	static string Open()
	{
		return Do("press startbut", "release");
	}

	/// <summary>
	/// Holds a scan whose limit is set after the press, until its result or explosion shows.
	/// </summary>
	static string Scan(int limit)
	{
		Do("press chefe");
		Chefe.maxvalor = limit;
		var screen = "";
		// The empty starting screen splits to one empty name, which matches neither panel. If
		// neither panel shows after 300 frames, the last screen is returned anyway.
		for (int f = 0; f < 300 && !Shown(screen).Contains("denovo") && !Shown(screen).Contains("explodiu"); f++) screen = Do("hold 1");
		return screen;
	}

	static string Reading(int piris)
	{
		Chefe.piris = piris;
		// One frame lets the chefe's Update turn the set reading into the percent text.
		Program.Frame();
		return Chefe.percenttext.text;
	}

	[Fact]
	public void StartButtonOpensScannerAndBackQuits()
	{
		var screen = Open();
		Assert.StartsWith("scene 1", screen);
		Assert.Contains("inst", Shown(screen));
		Program.Start();
		Assert.EndsWith("quit", Do("back"));
	}

	[Fact]
	public void RateOpensStoreAddress()
	{
		Assert.Contains("opened https://play.google.com/store/apps/details?id=", Do("press avaliar"));
	}

	[Fact]
	public void ScanClimbsFasterFillsBarVibratesAndShowsResultPastLimit()
	{
		Open();
		Do("press chefe");
		Chefe.maxvalor = 148;
		var screen = Do("hold 100");
		Assert.Contains("scan", Shown(screen));
		Assert.DoesNotContain("inst", Shown(screen));
		Assert.InRange(Chefe.piris, 64, 69);
		Assert.Contains("obj: " + Chefe.piris + "µP", screen);
		Assert.Equal(Chefe.pirispar / 148, Chefe.moving.localScale.x, 4);
		// The screen returned by the press already cleared the vibration count, so these 100 come
		// from the 100 hold frames alone.
		Assert.Contains("vibrated 100 times", screen);
		screen = Do("hold 100");
		Assert.Contains("denovo", Shown(screen));
		Assert.DoesNotContain("scan", Shown(screen));
		Assert.Contains("percent: Você é 50% Piriguete.", screen);
		Assert.Contains("bar 0.98 of 1.00", screen);
	}

	[Fact]
	public void ReleaseOrLeaveBeforeLimitAbortsAndMessageHidesAfterItsWait()
	{
		foreach (var end in new[] { "release", "leave" })
		{
			// Start again on each pass, since the first pass leaves the scanner loaded.
			Program.Start();
			Open();
			var screen = Do("press chefe", "hold 20", end);
			Assert.Contains("aborted", Shown(screen));
			Assert.Contains("obj: 0µP", screen);
			Assert.Contains("bar 0.00 of 1.00", screen);
			// 1.4 s stays under the 1.5 s wait that BuildScanner gives abortar, and 0.2 s more
			// passes it; wait turns seconds into whole frames of Tick.
			Assert.Contains("aborted", Shown(Do("wait 1.4")));
			screen = Do("wait 0.2");
			Assert.DoesNotContain("aborted", Shown(screen));
			Assert.Contains("inst", Shown(screen));
		}
	}

	[Fact]
	public void RetryClearsResultForNewScan()
	{
		Open();
		Scan(100);
		var screen = Do("press denovo");
		Assert.DoesNotContain("denovo", Shown(screen));
		Assert.Contains("obj: 0µP", screen);
		Assert.Contains("bar 0.00 of 1.00", screen);
		Assert.Contains("scan", Shown(Do("press chefe")));
	}

	[Fact]
	public void FullResultExplodesPieceByPieceThenHides()
	{
		Open();
		var screen = Scan(280);
		Assert.Contains("explodiu", Shown(screen));
		Assert.Contains("sound played", screen);
		Assert.Contains("explosion0", Shown(screen));
		Assert.DoesNotContain("explosion1", Shown(screen));
		screen = Do("wait 1.5");
		Assert.Contains("explosion9", Shown(screen));
		// Holds one frame at a time, up to 30 frames, until the explosions group hides.
		for (int f = 0; f < 30 && Shown(screen).Contains("explosions"); f++) screen = Do("hold 1");
		Assert.DoesNotContain("explosions", Shown(screen));
		Assert.DoesNotContain("explosions", Shown(Do("wait 1")));
	}

	[Fact]
	public void SettingsOpenAndClose()
	{
		Open();
		var shown = Shown(Do("press sett"));
		Assert.Contains("setts", shown);
		Assert.DoesNotContain("sett", shown);
		shown = Shown(Do("press voltaconfig"));
		Assert.DoesNotContain("setts", shown);
		Assert.Contains("sett", shown);
	}

	[Fact]
	public void SwitchesTurnVibrationAndExplosionOffAndOnAndKeepAfterRestart()
	{
		Open();
		Do("press sett", "press vibrationexponoff2", "press vibrationexponoff4");
		// A restart rebuilds the scene, so only the prefs file named in the constructor carries
		// the switches over; both markers then sit at depth 1.
		Program.Start();
		Open();
		Assert.Contains("crosspos1 depth 1.00\n  crosspos2 depth 1.00", Do("press sett"));
		Do("press voltaconfig");
		var screen = Scan(280);
		Assert.DoesNotContain("vibrated", screen);
		Assert.Contains("explodiu", Shown(screen));
		Assert.DoesNotContain("explosions", Shown(screen));
		Do("back");
		Open();
		Assert.Contains("crosspos1 depth -1.00\n  crosspos2 depth -1.00", Do("press sett", "press vibrationexponoff1", "press vibrationexponoff3"));
		Program.Start();
		Open();
		screen = Scan(280);
		Assert.Contains("vibrated", screen);
		Assert.Contains("explosions", Shown(screen));
	}

	[Fact]
	public void BackKeyClosesResultOrSettingsElseLeavesScanner()
	{
		Open();
		Scan(100);
		var screen = Do("back");
		Assert.DoesNotContain("denovo", Shown(screen));
		Assert.Contains("obj: 0µP", screen);
		Assert.StartsWith("scene 0", Do("back"));
		Open();
		var shown = Shown(Do("press sett", "back"));
		Assert.DoesNotContain("setts", shown);
		Assert.Contains("sett", shown);
		Scan(280);
		Assert.StartsWith("scene 0", Do("back"));
	}

	[Fact]
	public void GobackLeavesExplosionScreen()
	{
		Open();
		Scan(280);
		Assert.StartsWith("scene 0", Do("press goback", "release"));
	}

	[Fact]
	public void PercentRuleAndItsHoldAtHundredUntilReset()
	{
		Open();
		Chefe.maxvalor = 1000;
		// The pairs fit 0.4 percent per unit above 23: 148 gives (148 − 23) × 0.4 = 50, and 10
		// gives −5.2, expected as −5. The last 148 stays at 100 after 400.
		foreach (var (reading, percent) in new[] { (10, -5), (23, 0), (148, 50), (400, 100), (148, 100) })
			Assert.Equal("Você é " + percent + "% Piriguete.", Reading(reading));
		// A press and release of chefe ends the hold at 100, so 148 reads 50 again.
		Do("press chefe");
		Chefe.maxvalor = 1000;
		Do("release");
		Chefe.maxvalor = 1000;
		Assert.Equal("Você é 50% Piriguete.", Reading(148));
		Assert.Equal("Você é 100% Piriguete.", Reading(273));
	}

	[Fact]
	public void ScanEndsOnlyPastTheLimit()
	{
		Open();
		Do("press chefe");
		Chefe.maxvalor = 100;
		// A reading equal to the limit keeps the scan going; 101 is the first that ends it.
		Reading(100);
		Assert.Contains("scan", Shown(Program.Screen()));
		Reading(101);
		Assert.Contains("denovo", Shown(Program.Screen()));
	}

	[Fact]
	public void InstructionsAndSettingsButtonHideBehindPanels()
	{
		foreach (var panel in new[] { "aborted", "denovo", "explodiu", "setts" })
		{
			Program.Start();
			Open();
			// The panel is shown directly, and one frame lets the scripts hide inst and, for every
			// panel but aborted, sett.
			Program.Find(panel).SetActive(true);
			Program.Frame();
			var shown = Shown(Program.Screen());
			Assert.DoesNotContain("inst", shown);
			Assert.Equal(panel == "aborted", shown.Contains("sett"));
		}
	}
}
