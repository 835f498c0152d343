// Shared test helpers: the scene as the example host builds it, an assets folder of the tests' own,
// and a local HTTP server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestScene
{
	public static readonly string Assets = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "assets");
	public static readonly string Writable = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId, "data");

	static TestScene()
	{
		string source = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(source, "StreamingAssets"))) source = Path.GetDirectoryName(source);
		source = Path.Combine(source, "StreamingAssets");
		foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(Assets, Path.GetRelativePath(source, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target, true);
		}
	}

	/// <summary>Resets the engine, writes (or removes) lua/main.lua, builds the example's scene and runs frames.</summary>
	public static Transform Start(string luaMain = null, int frames = 2)
	{
		EngineHost.Reset();
		WriteAsset("lua/main.lua", luaMain);
		Program.SetPaths(Assets, Writable);
		Transform ui = Program.BuildScene();
		Frames(frames);
		return ui;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) EngineHost.Frame(Program.FrameTime);
	}

	/// <summary>Runs frames until the condition holds (at most about 5 s of real time).</summary>
	public static void FramesUntil(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
		{
			EngineHost.Frame(Program.FrameTime);
			Thread.Sleep(10);
		}
		Assert.True(done());
	}

	/// <summary>Writes a file into the assets folder; null content removes it.</summary>
	public static string WriteAsset(string relative, string content)
	{
		string path = Path.Combine(Assets, relative);
		if (content == null)
		{
			if (File.Exists(path)) File.Delete(path);
			return path;
		}
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, content);
		return path;
	}

	/// <summary>Writes setting.json (encoded as the game stores it) and drops the cached Setting.</summary>
	public static void WriteSetting(string json)
	{
		byte[] data = Util.Tool.AecEnCode(System.Text.Encoding.UTF8.GetBytes(json));
		File.WriteAllBytes(Path.Combine(Assets, "setting.json"), data);
		typeof(Setting).GetField("mSetting", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}

/// <summary>A local HTTP server on 127.0.0.1 that answers from a handler and records each request URL.</summary>
public sealed class LocalHttp : IDisposable
{
	HttpListener listener;
	public readonly List<Uri> Requests = new List<Uri>();
	public readonly string Url;

	public LocalHttp(Func<HttpListenerRequest, (int, byte[])> handler)
	{
		for (int attempt = 0; listener == null; attempt++)
		{
			// A port the system just handed out as free; another process may still take it first.
			var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener = new HttpListener();
			listener.Prefixes.Add(Url + "/");
			try { listener.Start(); }
			catch (HttpListenerException) when (attempt < 10) { listener = null; }
		}
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				try
				{
					HttpListenerContext context = listener.GetContext();
					lock (Requests) Requests.Add(context.Request.Url);
					(int status, byte[] body) = handler(context.Request);
					context.Response.StatusCode = status;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception) { }
			}
		}) { IsBackground = true }.Start();
	}

	public static (int, byte[]) Text(string text) => (200, System.Text.Encoding.UTF8.GetBytes(text));

	public void Dispose() => listener.Close();
}
