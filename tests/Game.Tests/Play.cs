using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the program as `dotnet run --project host` does, on acts given as lines, in a fresh save folder.
public static class Play
{
	public static string NewSaveFolder()
	{
		string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		return dir;
	}

	// Plays the acts in the current save folder; returns what the program printed.
	public static string Acts(params string[] lines)
	{
		return Acts(null, lines);
	}

	// The same, with the test's own setup run once the program has reset the engine, before the first act.
	public static string Acts(Action atStart, params string[] lines)
	{
		var output = new StringWriter();
		Program.Run(new Setup(atStart, lines), output);
		return output.ToString();
	}

	class Setup : StringReader
	{
		Action atStart;
		public Setup(Action atStart, string[] lines) : base(string.Join("\n", lines)) { this.atStart = atStart; }
		public override string ReadLine()
		{
			if (atStart != null) { atStart(); atStart = null; }
			return base.ReadLine();
		}
	}
}
