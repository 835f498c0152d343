/*
 * Covers asset loading and caching through ResourceMgr, AssetBundleMgr and AudioManager, NetImage
 * for local and downloaded pictures, and a range of Tool and DataCollect helpers. Held probes
 * whether a bundle is still loaded, so tests can see when the managers release one. Png makes
 * solid-colour PNG bytes, and Img builds a RawImage GameObject that carries a NetImage. Mixed-case
 * paths such as "T8/Box" resolve to the same assets as lower-case ones.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Config;
using SimpleJson;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Xunit;

public class ResourceTests
{
	// True while a loaded bundle holds the file (the engine refuses a second load of it).
	static bool Held(string rel)
	{
		// ReferenceEquals checks for a true null, which sidesteps Unity's overloaded ==. A
		// successful probe is unloaded at once with false, so the probe itself keeps nothing
		// loaded.
		AssetBundle b = AssetBundle.LoadFromFile(Path.Combine(TestScene.Assets, rel));
		if (ReferenceEquals(b, null)) return true;
		b.Unload(false);
		return false;
	}

	static byte[] Png(int w, int h, Color c)
	{
		var t = new Texture2D(w, h);
		// The array holds w*h pixels, all set to one colour.
		var px = new Color[w * h];
		Array.Fill(px, c);
		t.SetPixels(px);
		return t.EncodeToPNG();
	}

	static readonly Color Blue = new Color(0, 0, 1), Red = new Color(1, 0, 0);
	/// <summary>
	/// RawImage is added first, and NetImage's texture later shows up as the RawImage texture.
	/// </summary>
	static NetImage Img() => new GameObject("img").AddComponent<RawImage>().gameObject.AddComponent<NetImage>();

	[Fact]
	public void ResourcesCacheCountAndRelease()
	{
		TestScene.Start();
		TestScene.WriteAsset("t8/box.prefab", @"{""box.prefab"":{""name"":""box"",""children"":[{""name"":""a"",""components"":[{""type"":""Text"",""text"":""x""}]}]}}");
		TestScene.WriteAsset("t8/art", @"{""pic"":{""width"":8,""height"":4},""star"":{""width"":16,""height"":12}}");
		TestScene.WriteAsset("t8/snd", @"{""snd"":{""length"":2}}");
		ResourceMgr rm = ResourceMgr.Instance;
		GameObject a = rm.LoadGameObject("T8/Box");
		Assert.Equal("x", a.transform.Find("a").GetComponent<Text>().text);
		// Loading "t8/box" returns the same instance as "T8/Box", so keys ignore case and the
		// .prefab extension.
		Assert.Same(a, rm.LoadGameObject("t8/box"));
		// Passing true creates a new active instance on each call.
		GameObject b = rm.LoadGameObject("t8/box", true), c = rm.LoadGameObject("t8/box", true);
		Assert.True(a != b && b != c && b.activeSelf);
		// CacheObject deactivates the instance, and the next plain load hands it back.
		rm.CacheObject("t8/box.prefab", b);
		Assert.False(b.activeSelf);
		Assert.Same(b, rm.LoadGameObject("t8/box"));
		Assert.Null(rm.LoadGameObject("t8/none"));
		rm.CacheObject("t8/box.prefab", c);
		// RemoveCache with true destroys the cached c. The bundle stays held while a or b still
		// exist and is released only after both are destroyed.
		rm.RemoveCache("t8/box.prefab", true);
		UnityEngine.Object.Destroy(a);
		TestScene.Frames(1);
		Assert.True(!c && Held("t8/box.prefab"));
		UnityEngine.Object.Destroy(b);
		TestScene.Frames(1);
		Assert.False(Held("t8/box.prefab"));

		// The texture name is matched case-insensitively, so "PIC" finds pic with width 8.
		Assert.Equal(8, rm.LoadTexture("t8/art", "PIC").width);
		AudioClip clip = rm.LoadClip("T8/Snd");
		Assert.True(clip.length == 2 && clip.name == "snd");
		Assert.Same(clip, AudioManager.Instance.getClip("T8/SND", "snd"));
		// Removing the clip destroys it and releases its bundle.
		AudioManager.Instance.remove("t8/snd");
		Assert.True(!clip && !Held("t8/snd"));

		Image img = new GameObject("i").AddComponent<Image>();
		// Passing true also sizes the image to the sprite, 16 by 12. An unknown sprite name or a
		// null image leaves the current sprite in place.
		Tool.SetSprite(img, "T8/Art", "star", true);
		Tool.SetSprite(img, "t8/art", "nothing", false);
		Tool.SetSprite(null, "t8/art", "star", false);
		Assert.Equal("star", img.sprite.name);
		Assert.Equal(new Vector2(16, 12), img.rectTransform.sizeDelta);

		var seen = new List<int>();
		TestScene.WriteAsset("t8/pre", "{}");
		// Across both calls the callback receives 1 three times, one of them for the missing
		// t8/none.
		rm.PreLoad(seen.Add, "t8/pre", "t8/none");
		rm.PreLoadGameOjbect(seen.Add, "T8/Box");
		Assert.Equal(new[] { 1, 1, 1 }, seen);
		Assert.True(Held("t8/pre") && Held("t8/box.prefab"));
		// Preloaded bundles are released, while t8/art, whose sprite is on img, stays held.
		AssetBundleMgr.Instance.UnloadUnusedAssets();
		Assert.True(!Held("t8/pre") && !Held("t8/box.prefab") && Held("t8/art"));
	}

	[Fact]
	public void NetImageLocalCachedAndDownloaded()
	{
		TestScene.Start();
		byte[] png = Png(6, 3, Blue);
		// WriteAsset returns the file's path, and that file is then overwritten with the PNG
		// bytes.
		File.WriteAllBytes(TestScene.WriteAsset("t8/face.png", ""), png);
		using var http = new LocalHttp(r => (200, png));
		NetImage local = Img();
		// The local file loads at once, with no frames run. An empty path then clears the RawImage
		// texture.
		Tool.SetNetImage(local, "t8/face.png");
		Assert.Equal(6, local.texture.width);
		Assert.Same(local.texture, local.GetComponent<RawImage>().texture);
		Tool.SetNetImage(local, "");
		Assert.Null(local.GetComponent<RawImage>().texture);

		string url = http.Url + "/u/1.png";
		// Downloads are saved under head, named by the MD5 of the URL plus ".png".
		string saved = Path.Combine(TestScene.Writable, "head", FileUtils.getInstance().GenMd5(url) + ".png");
		NetImage net = Img();
		Tool.SetNetImage(net, url);
		// Loading from a URL is asynchronous, so frames run until a texture arrives.
		TestScene.FramesUntil(() => net.texture != null);
		Assert.True(net.texture.height == 3 && net.texture.GetPixel(1, 1) == Blue && File.Exists(saved));
		NetImage again = Img();
		// A second image with the same URL is served from the saved file at once, so the server
		// sees just one request.
		Tool.SetNetImage(again, url);
		Assert.Equal(3, again.GetComponent<RawImage>().texture.height);
		Assert.Single(http.Requests);
	}

	[Fact]
	public void ToolHelpers()
	{
		TestScene.Start();
		using var http = new LocalHttp(r => r.Url.AbsolutePath == "/ok" ? LocalHttp.Text("pong") : (500, new byte[0]));
		var got = new List<string>();
		// A success reports code 0 with the body, and a failure reports -1 with text containing
		// the status. Contains is used because the order of the two callbacks is not asserted.
		Tool.HttpRes(http.Url + "/ok", (code, s) => got.Add(code + s));
		Tool.HttpRes(http.Url + "/bad", (code, s) => got.Add(code + s));
		TestScene.FramesUntil(() => got.Count == 2);
		Assert.Contains("0pong", got);
		Assert.Contains(got, s => s.StartsWith("-1") && s.Contains("500"));
		// Arguments after the URL form key/value pairs that are escaped, and a trailing unpaired
		// key is dropped. With only such a key, the bare URL comes back.
		Assert.Equal("u?a=1&b%20c=%26", DataCollect.DataToUrl("u", "a", "1", "b c", "&", "odd"));
		Assert.Equal("u", DataCollect.DataToUrl("u", "odd"));
		try
		{
			// The static config is restored in finally so later tests see defaults. The expected
			// key is the MD5 of the client version, then the second argument, then the first, then
			// a constant.
			AppConfig.ClientVersion = "1.2";
			Assert.Equal(FileUtils.getInstance().GenMd5("1.2tuYOUR_SIGNING_KEY"), DataCollect.GenFeedBackKey("u", "t"));
			Tool.Vibrate();
			AppConfig.CanVibrate = false;
			Tool.Vibrate();
			// The second Vibrate does nothing once CanVibrate is false.
			Assert.Equal(1, Handheld.vibrateCount);
		}
		finally { AppConfig.CanVibrate = true; AppConfig.ClientVersion = ""; }

		Transform root = new GameObject("p", typeof(RectTransform)).transform;
		GameObject proto = new GameObject("c", typeof(RectTransform));
		new GameObject("t").AddComponent<Text>().transform.SetParent(proto.transform);
		proto.transform.localScale = new Vector3(2, 2, 2);
		proto.transform.localPosition = new Vector3(5, 5, 0);
		proto.SetActive(false);
		// Passing true clones the child, activates the clone, and resets its scale to one and its
		// position to zero, while the inactive prototype is left as is. Passing false reparents
		// the prototype itself and returns it.
		Transform copy = Tool.AddChild(root, proto.transform, true);
		Assert.True(copy != proto.transform && copy.parent == root && copy.gameObject.activeSelf && !proto.activeSelf);
		Assert.Equal((Vector3.one, Vector3.zero), (copy.localScale, copy.localPosition));
		Assert.Same(proto.transform, Tool.AddChild(root, proto.transform, false));
		// The path is resolved under the given root, and a missing path or a null root gives null.
		Assert.Same(proto.transform.Find("t").GetComponent<Text>(), Tool.FindType<Text>(root.gameObject, "c/t"));
		Assert.Null(Tool.FindType<Text>(root.gameObject, "c/none"));
		Assert.Null(Tool.FindType<Text>(null, "c"));
		Tool.SetLayer(root.gameObject, 5);
		// SetLayer reaches the grandchild, so it applies recursively.
		Assert.Equal(5, root.Find("c(Clone)/t").gameObject.layer);
		var rt = (RectTransform)copy;
		Tool.SetPivot(rt, new Vector2(0, 1));
		// SetPivot also moves both anchors to the same point.
		Assert.Equal((new Vector2(0, 1), new Vector2(0, 1), new Vector2(0, 1)), (rt.pivot, rt.anchorMin, rt.anchorMax));
		Tool.SetPos(copy.gameObject, 3, 4);
		// SetPosX and SetPosY change one axis of the anchored position and keep the other.
		Tool.SetPosX(copy.gameObject, 7);
		Assert.Equal(new Vector2(7, 4), Tool.GetPos(copy.gameObject));
		Tool.SetPosY(copy.gameObject, 9);
		Assert.Equal(new Vector2(7, 9), rt.anchoredPosition);
		rt.sizeDelta = new Vector2(10, 20);
		Assert.Equal(new Vector2(10, 20), Tool.GetSize(copy));
		Tool.RemoveChildren(root);
		// The children are gone only after a frame.
		TestScene.Frames(1);
		Assert.Equal(0, root.childCount);

		// The arguments pair up as key and value, and the trailing unpaired "odd" is dropped,
		// which leaves 2 entries.
		JsonObject j = Tool.GetJson("a", 1, "b", "x", "odd");
		Assert.True(j.Count == 2 && (int)j["a"] == 1 && (string)j["b"] == "x");
		Assert.Equal("v", Tool.ToJson("{\"k\":[1],\"s\":\"v\"}")["s"]);
		// Text that does not parse as JSON yields an empty object.
		Assert.Empty(Tool.ToJson("not json"));
		// SubString cuts to the given length, returns a shorter string whole, and gives "" for a
		// negative length.
		Assert.Equal(("hel", "hi", ""), (Tool.SubString("hello", 3), Tool.SubString("hi", 5), Tool.SubString("hello", -1)));
		// The emoji is stripped out, and null gives "".
		Assert.Equal(("ab", ""), (Tool.GetEmojiName("a😀b"), Tool.GetEmojiName(null)));

		File.WriteAllBytes(Path.Combine(TestScene.Writable, "t8.png"), Png(4, 2, Red));
		// Sources are read from the writable folder. Halving 4x2 gives 2x1, and width 8 keeps the
		// aspect, giving 8x4. A missing source writes no file.
		Tool.ResizeHalf("t8.png", "t8/half.png");
		Tool.ResizeWithPath("t8.png", "t8/wide.png", 8);
		Tool.ResizeHalf("t8/none.png", "t8/never.png");
		Texture2D half = FileUtils.getInstance().getTexture2D("t8/half.png"), wide = FileUtils.getInstance().getTexture2D("t8/wide.png");
		Assert.Equal((2, 1, 8, 4), (half.width, half.height, wide.width, wide.height));
		Assert.True(half.GetPixel(1, 0) == Red && wide.GetPixel(7, 3) == Red);
		Assert.False(File.Exists(Path.Combine(TestScene.Writable, "t8/never.png")));
		var quad = new Texture2D(2, 2);
		// SetPixels fills rows from the bottom-left, so red lands in the top-right. Scaling by 2
		// keeps the top-right pixel (3,3) red in both filter modes.
		quad.SetPixels(new[] { Blue, Blue, Blue, Red });
		foreach (var mode in new[] { Tool.ImageFilterMode.Nearest, Tool.ImageFilterMode.Biliner })
			Assert.Equal(Red, Tool.ResizeTexture(quad, mode, 2).GetPixel(3, 3));
	}
}
