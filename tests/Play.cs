using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game in-process as the start joins it, from fresh PlayerPrefs, and keeps what it printed.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		MainMenuNew.IsSound = true;
		PlayerCar_Script22.isParkingGear = true;
		PlayerCar_Script22.ISControlls = false;
		PlayerCar_Script22.brakevaue = 0;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	protected void Start(int level, params string[] lines)
	{
		Host.Start(level);
		Do(lines);
	}

	protected void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Line(line);
	}

	/// <summary>
	/// The lines printed since the last call.
	/// </summary>
	protected string[] Said()
	{
		string[] said = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return said;
	}

	protected static bool Drew(string what)
	{
		return GUI.drawn.Any(d => d.EndsWith(" " + what));
	}
}
