using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, a fresh save folder and the game's statics reset.</summary>
public abstract class TestBase : IDisposable
{
	protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected TestBase()
	{
		Engine.Reset();
		Directory.CreateDirectory(saveDir);
		PreviewLabs.PlayerPrefs.Folder = saveDir;
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(saveDir, true); } catch (IOException) { }
	}
}
