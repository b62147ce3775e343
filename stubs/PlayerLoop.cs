// Stand-in for the engine's player loop, the host's side of the Unity stand-in: the example and the
// tests drive frames, key releases, pauses and the end of the run through it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float deltaTime = 1f / 32f;
		public static bool running = true;
		internal static int frameCount;
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		private static List<MonoBehaviour> Active()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		// One frame: Start where it has not run yet, Update, then the coroutines that are due.
		// A key released by the host reads as released in this frame only.
		public static void Frame(KeyCode released = KeyCode.None)
		{
			frameCount++;
			Time.time += deltaTime;
			Input.released = released;
			foreach (MonoBehaviour b in Active().Where(b => !b.started))
			{
				b.started = true;
				IEnumerator routine = b.Call("Start") as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			foreach (MonoBehaviour b in Active().Where(b => b.started))
			{
				if (b.gameObject.activeInHierarchy) b.Call("Update");
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && frameCount >= c.resumeFrame && Time.time >= c.resumeAt) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			Input.released = KeyCode.None;
		}

		public static void Run(float seconds)
		{
			for (float end = Time.time + seconds; running && Time.time < end; ) Frame();
		}

		// The app sent to the background (true) and back (false).
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in Active()) b.Call("OnApplicationPause", paused);
		}

		// The end of the run: OnDestroy on every script that woke, then the scene is gone.
		public static void End()
		{
			foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList())
				b.Call("OnDestroy");
			foreach (GameObject g in GameObject.all)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			GameObject.all.Clear();
			coroutines.Clear();
			Time.time = 0f;
			frameCount = 0;
			running = true;
		}
	}
}
