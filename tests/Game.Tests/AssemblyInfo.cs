// The frame loop, the address setting and the game's singletons are shared statics: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test run keeps the game's saved data (PlayerPrefs, patch and table files) in a folder of its own.
static class TestRun
{
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init()
	{
		System.Environment.SetEnvironmentVariable("UNITY_STANDIN_ROOT", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId));
	}
}
