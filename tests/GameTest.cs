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
	protected readonly StringWriter log = new StringWriter();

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
		Scene.Build();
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
