using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine, a fresh save folder and the game's statics as they were at load.</summary>
public abstract class TestBase : IDisposable
{
	static readonly List<(FieldInfo field, object value)> statics = typeof(GameScript).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
		.Where(t => !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, Copy(f.GetValue(null)))).ToList();

	protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected TestBase()
	{
		Engine.Reset();
		foreach ((FieldInfo field, object value) in statics) field.SetValue(null, Copy(value));
		Directory.CreateDirectory(saveDir);
		PreviewLabs.PlayerPrefs.Folder = saveDir;
	}

	static object Copy(object v) => v is Array a ? a.Clone() : v;

	/// <summary>The camera's GameScript of the running scene.</summary>
	protected GameScript game => Camera.main.GetComponent<GameScript>();

	/// <summary>No engine error was logged (the message lists them).</summary>
	protected static void NoErrors() => Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));

	/// <summary>A field of the game's that the test reads or sets, private ones included.</summary>
	protected static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
	protected static void SetField(object owner, string name, object value) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);

	/// <summary>Starts the game scene as the host does and runs a second of frames.</summary>
	protected void StartGame()
	{
		Host.Start();
		Engine.Run(1);
	}

	public void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(saveDir, true); } catch (IOException) { }
	}
}
