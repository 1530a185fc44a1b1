using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine with the example's scenes, the promo feeds read from stubs/promo.
public abstract class GameTest
{
	protected static readonly string Promo = Path.Combine(Root(AppContext.BaseDirectory), "stubs", "promo");

	static GameTest() => Scenes.Setup();

	protected GameTest()
	{
		Host.Reset();
		Application.platform = RuntimePlatform.Android;
		Environment.SetEnvironmentVariable("WWW_SERVER", new Uri(Promo).AbsoluteUri);
	}

	static string Root(string dir) => Directory.Exists(Path.Combine(dir, "stubs")) ? dir : Root(Path.GetDirectoryName(dir));

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands) Program.Run(command);
	}

	protected static GameObject Find(string name) => Program.Find(name);
	protected static T Get<T>(string name) => Find(name).GetComponent<T>();
	protected static bool Active(string name) => Find(name).activeInHierarchy;

	// From the splash into the main menu, with the SDK running.
	protected static void StartGame()
	{
		Host.Load(0);
		Host.Run(3.1f);
	}
}
