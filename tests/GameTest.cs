using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on its own PlayerPrefs file with the game's log captured, and ends its run.
/// </summary>
public abstract class GameTest : IDisposable
{
	// The stand-in server, on a port of this test run's own.
	protected static readonly string server = "http://127.0.0.1:" + (20000 + Environment.ProcessId % 10000);
	protected readonly StringWriter log = new StringWriter();

	static GameTest()
	{
		Server.Start(20000 + Environment.ProcessId % 10000, Path.Combine(AppContext.BaseDirectory, "www"));
	}

	protected GameTest()
	{
		PlayerPrefs.FilePath = Path.GetTempFileName();
		Console.SetOut(log);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 1080;
		Screen.height = 1920;
	}

	public void Dispose()
	{
		PlayerLoop.End();
	}

	// The game started as the example starts it: the scene built and its first frame run.
	protected static void Launch()
	{
		Scene.Build(server);
		PlayerLoop.Frame();
	}

	// A click as the example makes it: the next frame follows.
	protected static void Click(string name)
	{
		Scene.Click(name);
		PlayerLoop.Frame();
	}

	protected static void Relaunch()
	{
		PlayerLoop.End();
		Launch();
	}

	// An object of the scene by its path under the canvas, shown or not.
	protected static GameObject At(string path)
	{
		Transform t = Scene.canvas.transform;
		foreach (string name in path.Split('/'))
			t = t.FindChild(name);
		return t.gameObject;
	}

	protected static T At<T>(string path)
	{
		return At(path).GetComponent<T>();
	}
}
