/*
 * Starts the game runner as a separate dotnet process with its own prefs file. The tests drive it
 * by writing commands to its standard input: show, click, axis, press, wait and quit. They read
 * the screen description that show prints. PlayUntil turns each printed screen into positions and
 * reuses Play.Decide to steer, summing the ad counts along the way. Disposing a Runner sends quit,
 * and a second Runner on the same file shows what was saved.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// AdsManager keeps a private static flag, so only the first AdsManager of a process starts Heyzap
/// and shows ads: these tests play through the runner, a process of its own, and read what it prints.
/// </summary>
public class RunnerTests
{
	sealed class Runner : System.IDisposable
	{
		readonly Process process;

		public Runner(string prefs)
		{
			string build = System.AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
			// Runner.dll is looked up four directories above the test build, under runner/bin. The
			// configuration and framework folders are copied from the test build's own last two
			// folder names.
			string dll = Path.Combine(build, "..", "..", "..", "..", "runner", "bin", Path.GetFileName(Path.GetDirectoryName(build)), Path.GetFileName(build), "Runner.dll");
			var info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
			info.ArgumentList.Add(dll);
			info.ArgumentList.Add("--prefs");
			info.ArgumentList.Add(prefs);
			process = Process.Start(info);
			// Standard error is read and discarded in the background.
			process.ErrorDataReceived += (s, e) => { };
			process.BeginErrorReadLine();
			// One line the runner prints at start is read and dropped, so that each later read
			// begins with a command's reply.
			process.StandardOutput.ReadLine();
		}

		public void Send(string command) { process.StandardInput.WriteLine(command); }

		/// <summary>What the screen shows: the lines that show prints.</summary>
		public List<string> Show()
		{
			Send("show");
			var lines = new List<string>();
			string line;
			// A show reply ends with its "ads shown:" line. If the runner's output ends first,
			// ReadLine returns null and StartsWith throws.
			do lines.Add(line = process.StandardOutput.ReadLine()); while (!line.StartsWith("ads shown:"));
			return lines;
		}

		public void Dispose()
		{
			Send("quit");
			process.WaitForExit(10000);
		}
	}

	/// <summary>
	/// PlayUntil sums this count over successive show replies.
	/// </summary>
	static int Ads(List<string> shown) { return int.Parse(shown.Last().Substring("ads shown: ".Length)); }

	/// <summary>
	/// Matches lines such as "player ... at (-3.5, 2)", capturing the tag and both coordinates.
	/// </summary>
	static readonly Regex At = new Regex(@"^(\w+) .* at \(([-\d.]+), ([-\d.]+)\)");

	/// <summary>Plays in steps of a tenth of a second as the tests' Hunt and Meet do, until the screen shows that line.</summary>
	static List<string> PlayUntil(Runner runner, string line, bool meet, ref int ads)
	{
		// Allows 1200 steps of 0.1 seconds, 120 seconds of game time, and throws if the line never
		// shows.
		for (int step = 0; step < 1200; step++)
		{
			var shown = runner.Show();
			ads += Ads(shown);
			if (shown.Contains(line)) return shown;
			var seen = shown.Select(l => At.Match(l)).Where(m => m.Success).Select(m => (tag: m.Groups[1].Value,
				at: new Vector3(float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), 0))).ToList();
			var me = seen.FirstOrDefault(s => s.tag == "player");
			// A default tuple has a null tag, which means no player line was shown. In that case
			// the runner only waits.
			if (me.tag != null)
			{
				var (vertical, horizontal) = Play.Decide(me.at, seen.Where(s => s.tag != "player"), meet, null);
				runner.Send("axis Vertical " + vertical.ToString(CultureInfo.InvariantCulture));
				// The horizontal stick is used only when meeting, as in Steer.
				runner.Send("axis Horizontal " + (meet ? horizontal : 0).ToString(CultureInfo.InvariantCulture));
				if (!meet) runner.Send("press Fire1");
			}
			runner.Send("wait 0.1");
		}
		throw new Xunit.Sdk.XunitException("the screen never showed " + line);
	}

	[Fact]
	public void AnInterstitialShowsOnTheMainMenuOnAWinAndOnTheFifthDeathAndTheUnlockLastsToTheNextRun()
	{
		string prefs = Path.GetTempFileName();
		try
		{
			using (var runner = new Runner(prefs))
			{
				// The first show already reports one ad, shown on the main menu.
				Assert.Equal(1, Ads(runner.Show()));
				foreach (string button in new[] { "OnPlayButtonClick", "OnCharacterSelectionClick", "OnLevel1Click", "OnStage1SelectionClick", "OnSkipButtonClick", "OnOKButtonClick" })
					runner.Send("click " + button);
				int ads = 0;
				PlayUntil(runner, "screen WinScreen: OnHomeButtonClick OnStagesButtonClick", false, ref ads);
				Assert.Equal(1, ads);
				runner.Send("click OnStagesButtonClick");
				runner.Send("click OnStage1SelectionClick");
				runner.Send("click OnSkipButtonClick");
				runner.Send("click OnOKButtonClick");
				for (int death = 1; death <= 5; death++)
				{
					ads = 0;
					PlayUntil(runner, "screen GameOver: OnHomeButtonClick OnResetartButtonClick", true, ref ads);
					// In the five deaths, only the fifth shows an ad.
					Assert.Equal(death == 5 ? 1 : 0, ads);
					runner.Send("click OnResetartButtonClick");
				}
			}
			// Once the first runner has quit, its prefs file holds the stage 2 unlock. A new
			// runner reading that file shows stage 2 enabled and stage 3 still disabled.
			Assert.Contains("Level1Stage2=1", File.ReadAllLines(prefs));
			using (var again = new Runner(prefs))
			{
				foreach (string button in new[] { "OnPlayButtonClick", "OnCharacterSelectionClick", "OnLevel1Click" })
					again.Send("click " + button);
				Assert.Contains(again.Show(), l => l.Contains("OnStage2SelectionClick[StagesButtonEnable] OnStage3SelectionClick[StagesDisableButton]"));
			}
		}
		finally
		{
			// The temporary prefs file is deleted even when an assertion fails.
			File.Delete(prefs);
		}
	}
}
