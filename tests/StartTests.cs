/*
 * Covers start-up: the signed launch event, the loading page, the version check and update prompt,
 * the content stamp that wipes the writable folder, timers, input forwarding and VersionNumber
 * comparison. Setting builds settings JSON with every URL on one base, and Launch writes them,
 * starts the scene with a Lua script and registers a Rec mediator that records the listed notices.
 * AssertSigned checks the exact query keys, DataCollect.DID, DataCollect.CID and a sign that
 * DataCollect.GenKey derives from ts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Client.UIFramework.UI;
using Logic.Net.Handler;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using VersionCtrl;
using Xunit;

/// <summary>
/// xUnit disposes the class after each test, which restores the default setting with update
/// enabled.
/// </summary>
public class StartTests : IDisposable
{
	class Rec : Mediator
	{
		readonly string[] names;
		public readonly List<(string, object)> Got = new List<(string, object)>();
		public Rec(params string[] n) : base("Rec") { names = n; }
		public override IList<string> ListNotificationInterests() => names;
		public override void HandleNotification(INotification n) => Got.Add((n.Name, n.Body));
	}

	/// <summary>
	/// The update flag decides whether a version check is made, and version is the app's own
	/// version, compared with the server's.
	/// </summary>
	static string Setting(string url, bool update = false, string version = "1.0.0") =>
		"{\"api\":\"" + url + "\",\"port\":3010,\"IP\":\"127.0.0.1\",\"platform\":\"android\",\"version\":\"" + version +
		"\",\"bundleVersionCode\":1,\"channelId\":1,\"update\":" + (update ? "true" : "false") +
		",\"isDebug\":true,\"lang\":\"\",\"appName\":\"Card Game\",\"downloadLink\":\"" + url + "/download\",\"dataCollect\":\"" + url +
		"/collect\",\"announcementURL\":\"" + url + "/announcement\",\"feedbackURL\":\"" + url + "/feedback\",\"shareGameUrl\":\"" + url + "/share\",\"gameListType\":0}";

	public void Dispose() => TestScene.WriteSetting(Setting("http://127.0.0.1:8080", true));

	// Builds the scene (GameManager awake, not started), then registers a recorder and runs frames.
	static Rec Launch(string setting, string lua, int frames, params string[] notices)
	{
		TestScene.WriteSetting(setting);
		TestScene.Start(lua, 0);
		var rec = new Rec(notices);
		AppFacade.getInstance().RegisterMediator(rec);
		TestScene.Frames(frames);
		return rec;
	}

	static void Click(GameObject go) => ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
	static GameObject Find(string name) => GameObject.Find(name);

	static void AssertSigned(Uri u, params string[] keys)
	{
		var q = HttpUtility.ParseQueryString(u.Query);
		Assert.Equal(keys, q.AllKeys);
		Assert.Equal(DataCollect.DID, q["did"]);
		Assert.Equal(DataCollect.CID, q["cid"]);
		Assert.Equal(DataCollect.GenKey(q["ts"]), q["sign"]);
	}

	/// <summary>
	/// This Lua posts LuaMain, so a recorded LuaMain shows the main script ran.
	/// </summary>
	const string Main = "AppFacade.getInstance():Notice('LuaMain')";

	[Fact]
	public void StartSendsLaunchEventShowsLoadingAndForwardsInput()
	{
		using var http = new LocalHttp(r => LocalHttp.Text("ok"));
		var rec = Launch(Setting(http.Url), Main, 2, "OnEscape", "OnApplicationFocus", "LuaMain");
		// The first request is the launch event to /collect, carrying eventid 1 and payid 0 and
		// signed.
		TestScene.FramesUntil(() => http.Requests.Count > 0);
		Uri launch = http.Requests[0];
		Assert.Equal("/collect", launch.AbsolutePath);
		AssertSigned(launch, "eventid", "ts", "did", "cid", "payid", "sign");
		Assert.StartsWith("?eventid=1&", launch.Query);
		Assert.Contains("&payid=0&", launch.Query);
		Assert.NotNull(Find("ui_loadgame(Clone)"));
		Assert.Equal(("LuaMain", (object)null), rec.Got.Single());

		int fired = 0;
		// A timer of 90 has not fired after 2 frames and has fired after the third.
		SimpleTimer.add(90, id => fired++);
		TestScene.Frames(2);
		Assert.Equal(0, fired);
		TestScene.Frames(1);
		Assert.Equal(1, fired);

		rec.Got.Clear();
		// Escape and focus changes arrive as notices, while the pause events add nothing to the
		// recorded list.
		EngineHost.PressKey(KeyCode.Escape);
		TestScene.Frames(1);
		EngineHost.SendFocus(true);
		EngineHost.SendFocus(false);
		EngineHost.SendPause(true);
		EngineHost.SendPause(false);
		Assert.Equal(new[] { ("OnEscape", (object)null), ("OnApplicationFocus", true), ("OnApplicationFocus", false) }, rec.Got);

		// The delivered token is written to FCMToken.txt in the writable folder.
		Firebase.Messaging.FirebaseMessaging.DeliverToken("tok-1");
		Assert.Equal("tok-1", File.ReadAllText(Path.Combine(TestScene.Writable, "FCMToken.txt")));

		// The preloaded bundle is held at first and can be loaded again after 9100 frames, so it
		// was released, while the bundle from Add stays valid.
		AssetBundle used = AssetBundleMgr.Instance.Add("ui/dialog/ui_dialog.prefab");
		AssetBundleMgr.Instance.PreLoad(new[] { "ui/loading/ui_loading" }, null, true);
		string preloaded = Path.Combine(TestScene.Assets, "ui/loading/ui_loading.prefab");
		Assert.Null(AssetBundle.LoadFromFile(preloaded));
		TestScene.Frames(9100);
		Assert.True(used);
		AssetBundle again = AssetBundle.LoadFromFile(preloaded);
		Assert.NotNull(again);
		again.Unload(true);
	}

	[Fact]
	public void ContentStampWipesWritableFolderOnlyWhenMissingOrChanged()
	{
		string stamp = File.ReadAllText(Path.Combine(TestScene.Assets, "time.txt"));
		// A missing stamp or "0" wipes the marker file and PlayerPrefs, a matching stamp keeps
		// them, and in every case the writable stamp ends equal to the packaged one.
		foreach (var (user, wiped) in new[] { (null, true), ("0", true), (stamp, false) })
		{
			TestScene.WriteSetting(Setting("http://127.0.0.1:1"));
			TestScene.Start(null, 0);
			string marker = Path.Combine(TestScene.Writable, "marker"), userStamp = Path.Combine(TestScene.Writable, "time.txt");
			File.WriteAllText(marker, "x");
			if (user == null) File.Delete(userStamp); else File.WriteAllText(userStamp, user);
			PlayerPrefs.SetString("key", "v");
			TestScene.Frames(1);
			Assert.Equal(!wiped, File.Exists(marker));
			Assert.Equal(!wiped, PlayerPrefs.HasKey("key"));
			Assert.Equal(stamp, File.ReadAllText(userStamp));
		}
	}

	[Fact]
	public void NewerVersionPromptsUpdateThenLaterStartsLua()
	{
		using var http = new LocalHttp(r => LocalHttp.Text(r.Url.AbsolutePath == "/version" ? "{\"version\":\"1.1.0\",\"minVersion\":\"1.0.0\",\"updateText\":\"New!\"}" : ""));
		var rec = Launch(Setting(http.Url, true), Main, 1, "LuaMain");
		TestScene.FramesUntil(() => Find("updateText") != null);
		Assert.Equal("New!", Find("updateText").GetComponent<Text>().text);
		// The app version 1.0.0 meets the minimum, so no cancel button appears.
		Assert.Null(Find("cancelBtn"));
		Click(Find("updateBtn"));
		Uri link = new Uri(Application.openedURLs.Single());
		Assert.Equal("/download", link.AbsolutePath);
		AssertSigned(link, "ts", "did", "cid", "sign");
		// LuaMain is held back until "later" is clicked, and then the prompt closes.
		Assert.Empty(rec.Got);
		Click(Find("laterBtn"));
		TestScene.Frames(1);
		Assert.Null(Find("updateText"));
		Assert.Single(rec.Got);
	}

	[Fact]
	public void WithoutUpdateCheckMainScriptPageStandsOverLoadingPage()
	{
		TestScene.WriteAsset("ui/t1/game.prefab", "{\"game.prefab\": {\"name\": \"game\", \"components\": [{\"type\": \"RectTransform\"}]}}");
		// Without the update check, the Lua page replaces the loading page and is the last sibling
		// under NormalRoot.
		Launch(Setting("http://127.0.0.1:1"), "Client.UIFramework.UI.Page.ShowPage('game', Client.UIFramework.UI.LuaPage('ui/t1/game', {}, UIType.Normal, UIMode.HideOther, UICollider.None), nil)", 1);
		Assert.Null(Find("ui_loadgame(Clone)"));
		Transform game = Find("game(Clone)").transform;
		Assert.Equal("NormalRoot", game.parent.name);
		Assert.Equal(game.parent.childCount - 1, game.GetSiblingIndex());
	}

	[Fact]
	public void SameOrMinorVersionFailedCheckOrNoUpdateGoStraightToGame()
	{
		// The cases are an equal version, a higher third part, a server error, an unparsable
		// version, and update off. None shows a prompt, and /version is requested only when update
		// is true.
		foreach (var (update, answer) in new[] { (true, "{\"version\":\"1.0.0\"}"), (true, "{\"version\":\"1.0.5\"}"), (true, null), (true, "{\"version\":\"x.y\"}"), (false, "{\"version\":\"2.0.0\"}") })
		{
			using var http = new LocalHttp(r => answer == null ? (500, new byte[0]) : LocalHttp.Text(answer));
			var rec = Launch(Setting(http.Url, update), Main, 1, "LuaMain");
			TestScene.FramesUntil(() => rec.Got.Count > 0);
			Assert.Null(Find("updateText"));
			Assert.Equal(update, http.Requests.Any(u => u.AbsolutePath == "/version"));
		}
	}

	[Fact]
	public void UpdatePromptBelowMinimumOffersOnlyUpdateOrQuitAboveItLater()
	{
		TestScene.WriteSetting(Setting("http://127.0.0.1:1"));
		TestScene.Start(null, 1);
		// Against app version 1.0.0, a minimum of 1.5.0 allows "later". Minimums of 2.0.0 or 1.0.1
		// leave only update and cancel, and cancel requests quit. A two-part minimum makes
		// ShowPage throw.
		var info = new UpdateInfo { updateText = "May", curVersion = "2.0.0", minVersion = "1.5.0" };
		Page.ShowPage(typeof(UIUpdate).ToString(), new UIUpdate(), info);
		Assert.NotNull(Find("laterBtn"));
		Assert.Null(Find("cancelBtn"));
		info.curVersion = "1.0.0";
		info.minVersion = "2.0.0";
		Page.ShowPage(typeof(UIUpdate).ToString(), new UIUpdate(), info);
		Assert.Null(Find("laterBtn"));
		Click(Find("cancelBtn"));
		Assert.True(Application.quitRequested);
		Assert.Null(Find("updateText"));
		info.minVersion = "1.0.1";
		Page.ShowPage(typeof(UIUpdate).ToString(), new UIUpdate(), info);
		Assert.Null(Find("laterBtn"));
		info.minVersion = "1.0";
		Assert.Throws<Exception>(() => Page.ShowPage(typeof(UIUpdate).ToString(), new UIUpdate(), info));
	}

	[Fact]
	public void VersionNumbersCompareByPartsAndBigVersionByFirstTwo()
	{
		VersionNumber V(string s) => new VersionNumber(s);
		// Parts compare as numbers, so 1.10 is above 1.9. An extra part makes a version larger and
		// unequal, and a non-numeric part throws FormatException.
		Assert.True(V("1.10") > V("1.9"));
		Assert.True(V("1.9") < V("1.10"));
		Assert.False(V("1.2") > V("1.2"));
		Assert.True(V("1.2.0") > V("1.2") && V("1.2") < V("1.2.0") && V("1.2") != V("1.2.0"));
		Assert.True(V("1.2") == V("1.2") && V("1.2") >= V("1.2") && V("1.2") <= V("1.2"));
		Assert.True(V("2.0") >= V("1.9") && V("1.9") <= V("2.0") && !(V("1.9") >= V("2.0")));
		Assert.Throws<FormatException>(() => V("1.a") < V("1.b"));
		VersionNumber none = null;
		// The operators handle null on either side, and equal versions hash alike, so the set
		// holds one.
		Assert.True(none == null && !(none != null) && V("1.2") != none && none != V("1.2") && !(V("1.2") == none));
		Assert.Single(new HashSet<VersionNumber> { V("1.2"), V("1.2") });
		// Only the first two parts matter. 1.02 against 1.2 is false, so those parts must match as
		// written, not just in numeric value.
		Assert.True(VersionNumber.IsInBigVersion(V("1.2.5"), V("1.2.9")));
		Assert.False(VersionNumber.IsInBigVersion(V("1.3.0"), V("1.2.0")));
		Assert.False(VersionNumber.IsInBigVersion(V("1.02"), V("1.2")));
	}
}
