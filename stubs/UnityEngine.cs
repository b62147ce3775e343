// Stand-in for the Unity engine: only the types and members the game's scripts use, behaving as
// the scripts expect of them. PlayerLoop (PlayerLoop.cs) is the host that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform, so Scene's casts always hold; in Unity a new
			// GameObject gets a plain Transform.
			transform = AddComponent<RectTransform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (activeInHierarchy != was)
				HierarchyChanged(!was);
		}

		// Showing wakes and enables the scripts here and on the active children; hiding stops their coroutines.
		private void HierarchyChanged(bool shown)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				if (shown) b.Enable(); else b.StopAllCoroutines();
			}
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf) child.gameObject.HierarchyChanged(shown);
			}
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy) b.Enable();
			return c;
		}

		/// <summary>
		/// Only an exact name matches, unlike Unity, whose Find also reads a name containing '/' as
		/// a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return all.Find(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		private Transform m_Parent;
		private readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (m_Parent != null) m_Parent.children.Remove(this);
				m_Parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal void Enable()
		{
			if (!awoken) { awoken = true; Call("Awake"); }
			Call("OnEnable");
		}

		// Unity calls its messages by name, whatever their access.
		internal object Call(string message, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because " + name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine { routine = routine, owner = this };
			PlayerLoop.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

		internal void StopAllCoroutines() { PlayerLoop.coroutines.FindAll(c => c.owner == this).ForEach(c => c.done = true); }
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal int resumeFrame;
		internal float resumeAt;

		// Runs to the next yield; null and a finished WWW resume on the next frame, WaitForSeconds after its time.
		internal void Step()
		{
			if (!routine.MoveNext()) { done = true; return; }
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeFrame = PlayerLoop.frameCount + 1;
			resumeAt = wait != null ? Time.time + wait.seconds : 0f;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float NegativeInfinity = float.NegativeInfinity;
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		public static float PingPong(float t, float length)
		{
			// Here % keeps the sign of t, so a negative t can give less than 0: t = -0.5 with
			// length 1 gives -0.5, whereas Unity first wraps t into [0, 2 * length) and gives 0.5.
			t %= 2f * length;
			return length - Math.Abs(t - length);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode released;
		public static bool GetKeyUp(KeyCode key) { return key == released; }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		/// <summary>
		/// This only clears PlayerLoop.running, so the loops that check it stop; unlike Unity, no
		/// OnApplicationQuit message is sent.
		/// </summary>
		public static void Quit() { PlayerLoop.running = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;
		private static string filePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "playerprefs.txt");

		// Where the values are kept, one "key=value" a line; each run or test may keep its own.
		public static string FilePath { get { return filePath; } set { filePath = value; values = null; } }

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (System.IO.File.Exists(filePath))
						foreach (string line in System.IO.File.ReadAllLines(filePath))
							values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { int v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Only memory changes until Save writes the file; Unity also writes PlayerPrefs out when
		/// the application quits, but nothing here does that.
		/// </summary>
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(filePath)));
			System.IO.File.WriteAllLines(filePath, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// The request runs to its end in the constructor; a coroutine yielding it resumes on the next frame.
	public sealed class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly byte[] bytes = new byte[0];

		public readonly string error;
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		// Width and height come from the PNG header.
		public Texture texture
		{
			get
			{
				Texture t = new Texture();
				if (bytes.Length >= 24)
				{
					t.width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
					t.height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
				}
				return t;
			}
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Sprite : Object { }

	public class AudioSource : Component
	{
		public void Play() { Console.WriteLine("(sound: " + name + ")"); }
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args)
		{
			// The device has no other app installed: the launch-intent lookup answers null.
			if (methodName == "getLaunchIntentForPackage")
				return default(T);
			return (T)(object)new AndroidJavaObject();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			// Only Android has a Java VM behind the bridge.
			if (Application.platform != RuntimePlatform.Android)
				throw new Exception("No Java class " + className + " off Android");
		}
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(); }
	}
}
