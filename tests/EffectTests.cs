/*
 * Drives effect components built with T9.Prefab through counted frames and checks what they show
 * at each step. The frame and emoji animations are checked for frame order and for how they end
 * with and without looping. The coin copies are checked for flight and removal, the chained tween
 * helpers for delay, start, easing and completion, and TelephoneInfo for a periodic status refresh
 * that pauses while its object is inactive.
 */
using System;
using System.Linq;
using DG.Tweening;
using Native;
using UI.Effect;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EffectTests
{
	static (Rect, float, Vector2) Shown(Component c) => (c.GetComponent<Image>().sprite.rect, c.transform.eulerAngles.z, ((RectTransform)c.transform).sizeDelta);

	[Fact]
	public void FrameAnimationCutsSheetTurnsRotatedFramesAndLoopsOrStops()
	{
		TestScene.Start();
		var loop = T9.Prefab("fx/a1", T9.Anim(true)).GetComponent<FrameAnimationUgui>();
		var once = T9.Prefab("fx/a2", T9.Anim(false)).GetComponent<FrameAnimationUgui>();
		loop.Play();
		once.Play();
		// Sheet y is flipped against the 32-high atlas: frame 0 gives rect y 32 - 0 - 10 = 22, and
		// the rotated frame 1 becomes a 10x20 rect at y 32 - 20 = 12, turned 90 degrees with its
		// size swapped.
		var f0 = (new Rect(0, 22, 20, 10), 0f, new Vector2(20, 10));
		var f1 = (new Rect(20, 12, 10, 20), 90f, new Vector2(10, 20));
		// After 4, 5, 9 and 13 frames in total both show frame 0, then frame 1, then frame 0
		// again; at 13 the looping one is on frame 1 while the one-shot has gone back to frame 0
		// and stopped.
		foreach (var (n, l, o) in new[] { (4, f0, f0), (1, f1, f1), (4, f0, f0), (4, f1, f0) })
		{
			TestScene.Frames(n);
			Assert.Equal((l, o), (Shown(loop), Shown(once)));
		}
		Assert.False(once.m_play);
	}

	[Fact]
	public void EmojiAnimationStepsSpritesStopsOrLoops()
	{
		TestScene.Start();
		var a = T9.Prefab("fx/ea", """{"components":[{"type":"EmojiAnimation","m_fps":7,"m_loop":false,"m_spriteList":[{"width":10},{"width":20},{"width":30}]}]}""").GetComponent<EmojiAnimation>();
		Func<float> w = () => a.sprite == null ? 0 : a.rectTransform.sizeDelta.x;
		// Without loop the width reads 20 after 5 frames and 30 after 9, then falls back to 10
		// after 13 and stays there, so the animation ends on the first sprite.
		foreach (var (n, x) in new[] { (5, 20f), (4, 30f), (4, 10f), (5, 10f) })
		{
			TestScene.Frames(n);
			Assert.Equal(x, w());
		}
		a.m_loop = true;
		a.Play();
		TestScene.Frames(13);
		Assert.Equal(10f, w());
		TestScene.Frames(5);
		Assert.Equal(20f, w());
	}

	[Fact]
	public void CoinMotionFliesCopiesToTargetAndRemovesThem()
	{
		TestScene.Start();
		Transform fx = T9.Prefab("fx/coins", """{"children":[{"name":"coin","active":false,"components":[{"type":"Image"}]},{"name":"m","components":[{"type":"UI.Effect.CoinMotion","coinPrefab":"@coin"}]},{"name":"to"}]}""").transform;
		CoinMotion m = fx.Find("m").GetComponent<CoinMotion>();
		Transform to = fx.Find("to");
		to.position = new Vector3(14, 0, 0);
		m.PlayCoins(fx, to, 3);
		Assert.Equal(3, m.transform.childCount);
		TestScene.Frames(10);
		// Within 10 frames every copy has left x 1 behind and not passed the target at x 14, while
		// the template stays inactive.
		Assert.All(Enumerable.Range(0, 3), i => Assert.InRange(m.transform.GetChild(i).position.x, 1f, 14f));
		Assert.False(fx.Find("coin").gameObject.activeSelf);
		TestScene.Frames(37);
		Assert.Equal(0, m.transform.childCount);
		m.PlayCoins(fx, to, 2);
		m.Clear();
		TestScene.Frames(1);
		Assert.Equal(0, m.transform.childCount);
	}

	[Fact]
	public void ToolTweenHelpersDelayStartEaseAndComplete()
	{
		TestScene.Start();
		Transform t = new GameObject("t").transform;
		int started = 0, done = 0;
		// Each helper returns the tween, so one nested call sets a linear ease, completion and
		// start callbacks, and a 0.25 s delay on a 0.5 s path to x 3.
		Util.Tool.SetDelay(Util.Tool.OnStart(Util.Tool.OnComplete(Util.Tool.SetEase(t.DOPath(new[] { new Vector3(3, 0, 0) }, 0.5f), Ease.Linear), () => done++), () => started++), 0.25f);
		// The tween has not started after 7 frames, is started and halfway at x 1.5 after 15, near
		// 2.9 after 22, and complete at 3 after 23.
		foreach (var (n, s, x, d) in new[] { (7, 0, 0f, 0), (8, 1, 1.5f, 0), (7, 1, 2.9f, 0), (1, 1, 3f, 1) })
		{
			TestScene.Frames(n);
			Assert.Equal((s, d), (started, done));
			Assert.Equal(x, t.position.x, 1);
		}
	}

	[Fact]
	public void TelephoneInfoShowsClockNetworkAndBarLevelsWhileEnabled()
	{
		TestScene.Start();
		string[] w = { "w0", "w1", "w2" }, s = { "s0", "s1", "s2", "s3" }, b = { "b0", "b1", "b2", "b3" };
		Func<string[], string> refs = a => "[" + string.Join(",", a.Select(n => "\"@" + n + "\"")) + "]";
		string kids = string.Join(",", w.Concat(s).Concat(b).Concat(new[] { "wifi", "sig" }).Select(n => "{\"name\":\"" + n + "\"}"));
		GameObject go = T9.Prefab("fx/tele", $$"""{"components":[{"type":"TelephoneInfo","mWifiLevels":{{refs(w)}},"mSignalLevels":{{refs(s)}},"mBatteryLevels":{{refs(b)}},"mWifi":"@wifi","mSignal":"@sig","mTime":"@time"}],"children":[{{kids}},{"name":"time","components":[{"type":"Text"}]}]}""");
		Func<string, bool> on = n => go.transform.Find(n).gameObject.activeSelf;
		Func<string[], string> bars = a => string.Concat(a.Select(n => on(n) ? 1 : 0));
		try
		{
			Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
			(SdkMgr.SignalPercent, SdkMgr.WifiPercent, SdkMgr.BatteryPercent) = (50, 40, 25);
			string now = DateTime.Now.ToString("HH:mm");
			TestScene.Frames(2);
			// The minute may roll over during the frames, so either reading is accepted.
			Assert.Contains(go.transform.Find("time").GetComponent<Text>().text, new[] { now, DateTime.Now.ToString("HH:mm") });
			Assert.Equal((false, true, "1110", "1100"), (on("wifi"), on("sig"), bars(s), bars(b)));
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			// The switch to a local network is not shown after 290 frames but is after 305, so the
			// status refreshes on a period rather than every frame.
			TestScene.Frames(290);
			Assert.False(on("wifi"));
			TestScene.Frames(15);
			Assert.Equal((true, false, "110"), (on("wifi"), on("sig"), bars(w)));
			go.SetActive(false);
			Application.internetReachability = NetworkReachability.NotReachable;
			// While inactive nothing refreshes and the old wifi state remains; re-enabling
			// refreshes within two frames.
			TestScene.Frames(310);
			Assert.True(on("wifi"));
			go.SetActive(true);
			TestScene.Frames(2);
			Assert.Equal((false, true, "1000"), (on("wifi"), on("sig"), bars(s)));
		}
		finally { (SdkMgr.SignalPercent, SdkMgr.WifiPercent, SdkMgr.BatteryPercent) = (100, 100, 100); }
	}
}
