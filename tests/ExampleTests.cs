/*
 * Runs Program.Main as a whole session, with console input scripted one command per line and
 * console output captured. The real streams are restored in finally even if Main throws. Output is
 * split into non-empty lines and checked by position, from the start and, with ^ indexes, from the
 * end, so one extra or missing printed line shifts every later check.
 */
using System;
using System.IO;
using Xunit;

/// <summary>The start: the example plays the host's part through a whole session.</summary>
public class ExampleTests : GameTest
{
	[Fact]
	public void ACrashRestartsOnATouchPauseShowsTheMenuAndTheTitleShowsTheRecord ()
	{
		var output = new StringWriter ();
		TextReader stdin = Console.In;
		TextWriter stdout = Console.Out;
		// Scripted commands: a touch after a pause leads to the title line checked at ^5, the
		// NOWHERE touch gives the ^4 line, and the two SFX touches give the last two lines.
		Console.SetIn (new StringReader ("wait 2\ntouch NEW GAME\nwait 4\ntouch GAME OVER\nwait 0.2\nkey escape\ntouch RESUME\nkey escape\ntouch TITLE\nwait 1\ntouch NOWHERE\ntouch SFX\ntouch SFX\nquit\n"));
		Console.SetOut (output);
		try { Program.Main (); } finally { Console.SetIn (stdin); Console.SetOut (stdout); }
		string[] lines = output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.StartsWith ("[title] NEW GAME", lines[1]);
		Assert.Matches (@"^\[mall\] .*TAP TO RESTART \| GAME OVER", lines[3]);
		Assert.Contains ("RESTARTING...", lines[4]);
		Assert.StartsWith ("[mall] 00:00.", lines[5]);
		Assert.DoesNotContain ("GAME OVER", lines[5]);
		Assert.Equal ("[mall] RESUME | TITLE", lines[6]);
		Assert.Matches (@"^\[mall\] 00:00\.\d \| II \|", lines[7]);
		Assert.Equal ("[mall] RESUME | TITLE", lines[8]);
		Assert.StartsWith ("[title]", lines[^5]);
		Assert.Matches (@"HIGH-SCORE 00:0\d\.\d\d", lines[^5]);
		// The record shown on the title must be nonzero after the game played before it.
		Assert.DoesNotContain ("HIGH-SCORE 00:00.00", lines[^5]);
		Assert.Equal ("no NOWHERE here", lines[^4]);
		Assert.Contains ("SFX: OFF", lines[^2]);
		Assert.Contains ("SFX: 20%", lines[^1]);
	}
}
