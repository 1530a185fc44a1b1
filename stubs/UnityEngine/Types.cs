// Stand-in for the rest of the Unity engine that the game calls: math, time, input, application,
// saved data, logging, physics, audio, UI, scene loading and WWW downloads. Plain; not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion
	{
		/// <summary>
		/// This Quaternion holds no components, so identity carries no rotation, unlike Unity's,
		/// which stores x, y, z and w.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape, Space, Return, L, O }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
		public static bool GetKey(KeyCode key) => Host.held.Contains(key) || Host.pressed.Contains(key);
		/// <summary>
		/// An unknown axis gives 0 here; Unity throws for an axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string identifier = "";
		public static int loadedLevel => Host.sceneIndex;
		public static void OpenURL(string url) => Host.Print("OpenURL: " + url);
		public static void Quit()
		{
			Host.Print("Application.Quit");
			Host.quit = true;
		}
	}

	// The Android activity: its Exit closes the app.
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>
		/// Any method name other than "Exit" does nothing here; Unity calls the Java method of that
		/// name.
		/// </summary>
		public void Call(string methodName)
		{
			if (methodName == "Exit") Application.Quit();
		}
		/// <summary>
		/// Returns a fresh object instead of reading the static Java field, as Unity does.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public static class Handheld
	{
		public static void StartActivityIndicator() => Host.Print("Activity indicator started");
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug
	{
		/// <summary>
		/// Always true here; in Unity it is true only in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild => true;
		public static void Log(object message) => Host.Print(message?.ToString() ?? "Null");
		public static void LogError(object message) => Host.Print("ERROR: " + message);
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class HideInInspectorAttribute : Attribute { }

	public class Collider : Behaviour { public float radius = 0.5f; }
	public class MeshRenderer : Behaviour { }
	public class Canvas : Behaviour { public int sortingOrder; }
	public class CanvasGroup : Behaviour { public float alpha = 1; }
	public class AudioClip : Object { }
	public static class AudioListener { public static bool pause; }

	public class Animator : Behaviour
	{
		public string trigger;
		public void SetTrigger(string name) => trigger = name;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true for good here, even with no clip; in Unity it turns false when the
		/// clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Texture : Object { public byte[] bytes; }
	public class Texture2D : Texture { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal int scene;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
	}

	// Downloads at once: file:// from disk, http(s) through HttpClient. The environment setting
	// WWW_SERVER replaces the scheme and host of every address.
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly byte[] bytes;
		public string url { get; }
		public string error { get; }
		public bool isDone => true;
		public float progress => error == null ? 1 : 0;
		public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D { name = Path.GetFileName(new Uri(url).LocalPath), bytes = bytes };

		public WWW(string url)
		{
			var server = Environment.GetEnvironmentVariable("WWW_SERVER");
			this.url = string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new Uri(url).PathAndQuery;
			try
			{
				if (this.url.StartsWith("file:")) bytes = File.ReadAllBytes(new Uri(this.url).LocalPath);
				else
				{
					using (var response = http.GetAsync(this.url).Result)
						if (response.IsSuccessStatusCode) bytes = response.Content.ReadAsByteArrayAsync().Result;
						else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => LoadScene(Host.SceneIndex(sceneName));
		public static void LoadScene(int sceneBuildIndex) => Host.pendingLoad = sceneBuildIndex;
		public static AsyncOperation LoadSceneAsync(string sceneName) =>
			Host.loading = new AsyncOperation { scene = Host.SceneIndex(sceneName) };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class RawImage : Behaviour { public Texture texture; }

	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}

	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// The calls set on the button: a target and a method, with an argument where one is given.
		public class ButtonClickedEvent
		{
			readonly List<(Object target, string method, object[] args)> calls = new List<(Object, string, object[])>();
			/// <summary>
			/// A listener here is a target, a method name and arguments; Unity's AddListener takes
			/// a delegate.
			/// </summary>
			public void AddListener(Object target, string method, params object[] args) => calls.Add((target, method, args));
			public void Invoke() => calls.ForEach(c => Host.Call(c.target, c.method, c.args.ToArray()));
			internal ButtonClickedEvent Copy(Dictionary<Object, Object> map)
			{
				var copy = new ButtonClickedEvent();
				foreach (var c in calls) copy.AddListener(map.TryGetValue(c.target, out var t) ? t : c.target, c.method, c.args);
				return copy;
			}
		}
	}
}
