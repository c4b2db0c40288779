using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does (intro, then 3 s of frames) and plays it with the example's commands,
/// keeping what it prints.
/// </summary>
public sealed class Game : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	static Game()
	{
		Scenes.Register();
	}

	public Game()
	{
		Console.SetOut(output);
		UnityEngine.Random.InitState(1);
		Screen.SetResolution(1024, 768);
		Player.LoadLevel("Intro");
		Player.Run(3);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Play(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			Program.Command(command);
		}
		return output.ToString().Substring(start);
	}

	public static int Particles<T>() where T : MonoBehaviour
	{
		return SingleBehaviour<T>.Instance.GetComponent<ParticleSystem>().particleCount;
	}

	public string Output
	{
		get { return output.ToString(); }
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
