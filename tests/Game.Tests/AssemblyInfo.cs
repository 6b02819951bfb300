using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The frame loop, the address setting and the game's singletons are shared statics: tests run one at a time, in one
// order (by name), so a run is the same on every machine.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("TestRun", "Game.Tests")]
[assembly: Xunit.TestCaseOrderer("TestRun", "Game.Tests")]

public class TestRun : ITestCollectionOrderer, ITestCaseOrderer
{
	// Each test run keeps the game's saved data (PlayerPrefs, patch and table files) in a folder of its own.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init()
	{
		Environment.SetEnvironmentVariable("UNITY_STANDIN_ROOT", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
	}

	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
	{
		return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
	}

	public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
	{
		return testCases.OrderBy(t => t.DisplayName, StringComparer.Ordinal);
	}
}
