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
		var output = new StringWriter();
		Program.Run(new StringReader(string.Join("\n", lines)), output);
		return output.ToString();
	}
}
