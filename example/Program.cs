// The host program: does what the Unity player does for the game's scene, and no more.
// Usage: dotnet run --project example [-- <assets dir> <frames>]
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using Pomelo.DotNetClient;
using UnityEngine;
using UnityEngine.EventSystems;
using Client.UIFramework.UI;

public static class Program
{
	public const float FrameTime = 1f / 30f;

	/// <summary>Sets the player's paths: assets (StreamingAssets) and a writable folder of the host's own.</summary>
	public static void SetPaths(string assets, string writable)
	{
		Application.streamingAssetsPath = Path.GetFullPath(assets);
		Application.dataPath = Application.streamingAssetsPath;
		Application.persistentDataPath = Path.GetFullPath(writable);
		Directory.CreateDirectory(Application.persistentDataPath);
	}

	/// <summary>Builds the scene: EventSystem, the UI root with its layers, Camera and Root, then GameManager.</summary>
	public static Transform BuildScene()
	{
		new GameObject("EventSystem").AddComponent<EventSystem>();
		GameObject ui = new GameObject("UIRoot");
		Transform layers = new GameObject("Root").transform;
		layers.SetParent(ui.transform, false);
		foreach (string name in new[] { "FixedRoot", "NormalRoot", "PopupRoot" })
		{
			new GameObject(name, typeof(RectTransform)).transform.SetParent(layers, false);
		}
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.transform.SetParent(ui.transform, false);
		ui.AddComponent<Root>();
		new GameObject("GameManager").AddComponent<GameManager>();
		return ui.transform;
	}

	/// <summary>Runs frames until the count is reached or the game quits, each lasting FrameTime of real time as in the player.</summary>
	public static void Run(int frames)
	{
		Stopwatch clock = Stopwatch.StartNew();
		for (int i = 0; i < frames && !Application.quitRequested; i++)
		{
			EngineHost.Frame(FrameTime);
			TimeSpan left = TimeSpan.FromSeconds((i + 1) * FrameTime) - clock.Elapsed;
			if (left > TimeSpan.Zero)
			{
				Thread.Sleep(left);
			}
		}
	}

	public static int Main(string[] args)
	{
		string assets = args.Length > 0 ? args[0] : FindStreamingAssets();
		int frames = args.Length > 1 ? int.Parse(args[1]) : 90;
		SetPaths(assets, Path.Combine(Path.GetTempPath(), "game-client-data"));
		using PomeloStandInServer server = StartGameServer();
		Transform ui = BuildScene();
		Run(frames);
		Console.WriteLine(EngineHost.Screen(ui));
		return 0;
	}

	/// <summary>Starts the stand-in game server on the setting's IP and port; logs and goes on when it can't.</summary>
	static PomeloStandInServer StartGameServer()
	{
		try
		{
			Setting setting = Setting.LoadSetting(Path.Combine(Application.streamingAssetsPath, "setting.json"));
			PomeloStandInServer server = new PomeloStandInServer();
			server.Start(setting.port, IPAddress.Parse(setting.IP));
			Console.WriteLine("stand-in game server on " + setting.IP + ":" + server.Port);
			return server;
		}
		catch (Exception e)
		{
			Console.WriteLine("stand-in game server not started: " + e.Message);
			return null;
		}
	}

	static string FindStreamingAssets()
	{
		for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			string path = Path.Combine(dir.FullName, "StreamingAssets");
			if (Directory.Exists(path))
			{
				return path;
			}
		}
		return "StreamingAssets";
	}
}
