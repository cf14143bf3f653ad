using System;
using System.IO;
using System.Runtime.CompilerServices;

// The tests keep their saved data (PlayerPrefs, the persistent data folder) apart from the start's, one folder a run.
static class TestEnvironment
{
	[ModuleInitializer]
	internal static void Initialize()
	{
		string dir = Path.Combine(Path.GetTempPath(), "stickman-tests-" + Environment.ProcessId);
		Directory.CreateDirectory(dir);
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(dir, "playerprefs.json"));
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(dir, "data"));
		AppDomain.CurrentDomain.ProcessExit += (sender, args) => Directory.Delete(dir, true);
	}
}
