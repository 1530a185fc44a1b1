// The host program: does Unity's part. It loads the first scene, then runs typed commands until
// the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Setup();
		Host.Load(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	// Runs one command; each runs at least one frame.
	public static void Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		float Number(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
		KeyCode Key() => Enum.Parse<KeyCode>(a[1], true);
		try
		{
			switch (a[0])
			{
				case "click":
					var button = Host.objects.Where(g => g.name == a[1] && g.activeInHierarchy && Shown(g.transform))
						.Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
					if (button == null) Host.Print("No active button " + a[1]);
					else button.onClick.Invoke();
					break;
				case "key": Host.Press(Key()); break;
				case "hold": Host.Hold(Key(), true); break;
				case "release": Host.Hold(Key(), false); break;
				case "axis": Host.SetAxis(a[1], Number(2)); break;
				case "wait": Host.Run(Number(1)); return;
				case "move": Find(a[1]).transform.position = new Vector3(Number(2), Number(3), Number(4)); break;
				case "send": Find(a[1]).SendMessage(a[2], a.Length < 4 ? null : int.TryParse(a[3], out var n) ? n : (object)a[3]); break;
				case "load":
					// The scene loads at the end of this frame; its first frame runs its Starts.
					SceneManager.LoadScene(a[1]);
					Host.Frame();
					break;
				case "show":
					Host.Frame();
					if (a.Length > 1) Show(Find(a[1]));
					else ShowAll();
					return;
				default: Host.Print("Unknown command: " + a[0]); return;
			}
			Host.Frame();
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Host.Print("Cannot run '" + line + "': " + e.Message);
		}
	}

	// A button under a hidden canvas cannot be clicked.
	static bool Shown(Transform t) => t == null || t.GetComponent<Canvas>()?.enabled != false && Shown(t.parent);

	// The object of that name in the scene, an active one first.
	public static GameObject Find(string name) =>
		Host.objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault()
		?? throw new ArgumentException("no object named " + name);

	static void ShowAll()
	{
		Host.Print("Scene " + Host.SceneName + ", time " + Time.time.ToString("0.##") + ", timeScale " + Time.timeScale);
		foreach (var g in Host.objects.Where(g => g.transform.parent == null)) ShowTree(g.transform, "");
	}

	static void ShowTree(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		var parts = Host.Components(t.gameObject).Skip(1).Select(c => c is AudioSource s && s.isPlaying ? "AudioSource playing" : c.GetType().Name);
		Host.Print(indent + t.name + " [" + string.Join(", ", parts) + "]");
		foreach (var child in Host.Children(t)) ShowTree(child, indent + "  ");
	}

	// The object as the inspector shows it: transform, then each component's public values.
	static void Show(GameObject g)
	{
		var t = g.transform;
		Host.Print(g.name + ": active " + g.activeInHierarchy + ", position " + t.position + ", angles " + t.localEulerAngles
			+ ", scale " + t.localScale + " (timeScale " + Time.timeScale + ")");
		foreach (var c in Host.Components(g).Skip(1))
			Host.Print("  " + c.GetType().Name + ": " + string.Join(", ", Values(c)));
	}

	static IEnumerable<string> Values(Component c)
	{
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
		foreach (var f in c.GetType().GetFields(flags).Where(f => Simple(f.FieldType)))
			yield return f.Name + "=" + (f.GetValue(c) ?? "null");
		foreach (var p in c.GetType().GetProperties(flags).Where(p => Simple(p.PropertyType) && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)))
			yield return p.Name + "=" + (p.GetValue(c) ?? "null");
	}

	static bool Simple(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || typeof(UnityEngine.Object).IsAssignableFrom(t);
}
