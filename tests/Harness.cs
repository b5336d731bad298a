using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The engine stand-in is global, so every test class joins this collection and none run in parallel.</summary>
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

/// <summary>
/// Base of the game tests: captures every printed line (Player.Out), starts a game in memory
/// (no prefs file), runs typed lines and finds objects. Leaves a clean engine behind.
/// </summary>
[Collection("Engine")]
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Output = new List<string>();

	protected GameTest()
	{
		Player.Reset();
		Player.Out = Output.Add;
	}

	/// <summary>Fresh engine, menu loaded and one frame run; the output so far is dropped.</summary>
	protected void StartGame(bool steakhouse = false)
	{
		Commands.Start(steakhouse);
		Output.Clear();
	}

	/// <summary>Runs typed lines; returns the lines they printed.</summary>
	protected List<string> Run(params string[] lines)
	{
		int from = Output.Count;
		foreach (var l in lines) Commands.Run(l);
		return Output.Skip(from).ToList();
	}

	protected GameObject Find(string pathOrName) => Commands.Find(pathOrName);

	protected bool Printed(string part) => Output.Any(l => l.Contains(part));

	/// <summary>Lines the engine printed for exceptions thrown in game code.</summary>
	protected List<string> Exceptions => Output.Where(l => l.StartsWith("exception:")).ToList();

	public void Dispose()
	{
		Player.Out = Console.WriteLine;
		Player.Reset();
	}
}
