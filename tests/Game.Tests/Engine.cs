using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Gives each test a fresh engine with an empty data folder.</summary>
public abstract class EngineTest : IDisposable
{
	protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	protected EngineTest()
	{
		Host.Reset(DataFolder);
	}

	public virtual void Dispose()
	{
		Host.Reset();
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}
