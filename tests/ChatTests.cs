/*
 * Drives the chat node, the chat value object and its manager, and the emoji text component
 * through a test scene. Chat writes the message and emoji tables and the node prefabs, then starts
 * a Lua script that loads one chat node and defines show. It waits until show is cached and
 * registers a mediator that records the body of each YayaPlay or PlaySound notification. The
 * ChatNode tests call show with JSON and count frames; the EmojiText tests inspect rewritten text
 * and mesh vertices.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using Model.Vos;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Util;
using Xunit;

static class T9
{
	/// <summary>
	/// Both frames are 20x10 on a 64x32 atlas; the second is marked rotated, and EffectTests
	/// expects it shown as a 10x20 rect turned 90 degrees.
	/// </summary>
	public const string Sheet = """{"frames":[{"frame":{"x":0,"y":0,"w":20,"h":10},"spriteSourceSize":{"x":0,"y":0},"rotated":false},{"frame":{"x":20,"y":0,"w":20,"h":10},"spriteSourceSize":{"x":0,"y":0},"rotated":true}],"meta":{"size":{"w":64,"h":32}}}""";

	/// <summary>
	/// Serializing Sheet again embeds the whole sheet as a JSON string value under
	/// spriteSheetAsset, not as a nested object; loop only switches m_loop.
	/// </summary>
	public static string Anim(bool loop) => $$"""{"components":[{"type":"Image"},{"type":"FrameAnimationUgui","m_fps":7,"m_loop":{{(loop ? "true" : "false")}},"atlasTexture":{"width":64,"height":32},"spriteSheetAsset":{{JsonSerializer.Serialize(Sheet)}}}]}""";

	// Writes a one-prefab bundle and loads an instance of it through ResourceMgr.
	public static GameObject Prefab(string path, string json)
	{
		// The bundle key is the bare file name, so path fx/a1 writes fx/a1.prefab holding
		// {"a1.prefab": json}, which LoadGameObject then loads by the full path.
		TestScene.WriteAsset(path + ".prefab", "{\"" + System.IO.Path.GetFileName(path) + ".prefab\":" + json + "}");
		return ResourceMgr.Instance.LoadGameObject(path, true);
	}
}

public class ChatTests
{
	class Heard : Mediator
	{
		public readonly List<object> Bodies = new List<object>();
		public Heard() : base("t9") { }
		public override IList<string> ListNotificationInterests() => new List<string> { "YayaPlay", "PlaySound" };
		public override void HandleNotification(INotification n) => Bodies.Add(n.Body);
	}

	/// <summary>
	/// Every call of the returned function gives back the same node, because the script loads it
	/// once and show returns that node.
	/// </summary>
	static (Heard, System.Func<string, ChatNode>) Chat()
	{
		TestScene.WriteAsset("table/chat_msg.json", """[{"id":"5","msg":"table words","audio1":"m5"}]""");
		TestScene.WriteAsset("table/emoji.json", """[{"id":"1","path":"emoji/e1"}]""");
		TestScene.WriteAsset("emoji/e1.prefab", """{"e1.prefab":""" + T9.Anim(true) + "}");
		TestScene.WriteAsset("ui/chatnode.prefab", """{"chatnode.prefab":{"components":[{"type":"UI.ChatNode","voice":"@voice","lab_msg":"@lab","emojiNode":"@emoji","maxTextWidth":100}],"children":[{"name":"voice"},{"name":"lab","components":[{"type":"Text"},{"type":"ContentSizeFitter"}]},{"name":"emoji"}]}}""");
		TestScene.Start("""
			local n = Util.ResourceMgr.Instance:LoadGameObject("ui/chatnode", true):GetComponent("ChatNode")
			function show(j) n:ShowChatMsg(Model.Vos.ChatVo.fromJson(j), 1) return n end
			""");
		// The global show exists only after the script has run, so frames advance until the Lua
		// cache returns it.
		TestScene.FramesUntil(() => LuaMgr.LuaManager.getInstance().GetCache("show") != null);
		Heard heard = new Heard();
		AppFacade.getInstance().RegisterMediator(heard);
		return (heard, j => (ChatNode)LuaMgr.LuaManager.getInstance().GetCache("show").call(j));
	}

	static GameObject Child(ChatNode n, string name) => n.transform.Find(name).gameObject;

	[Fact]
	public void ChatNodeFromLuaShowsTextAndVoiceEachHiddenAfterTwoSeconds()
	{
		var (heard, show) = Chat();
		ChatNode node = show("""{"id":"1","data":"hi","chatType":0}""");
		Text lab = node.transform.Find("lab").GetComponent<Text>();
		Assert.True(lab.gameObject.activeSelf);
		Assert.Equal("hi", lab.text);
		TestScene.Frames(61);
		Assert.False(lab.gameObject.activeSelf);
		show("""{"id":"2","data":"v.amr","chatType":2}""");
		Assert.True(Child(node, "voice").activeSelf);
		Assert.Equal(new object[] { "v.amr" }, heard.Bodies);
		// The voice child is still shown 59 frames after the voice message and hidden by 61, which
		// pins the hide delay between those counts.
		TestScene.Frames(59);
		Assert.True(Child(node, "voice").activeSelf);
		TestScene.Frames(2);
		Assert.False(Child(node, "voice").activeSelf);
	}

	[Fact]
	public void ChatVoJsonAndChatMgrKeepsWorldAndVoiceOnce()
	{
		Assert.Null(ChatVo.fromJson("{bad"));
		ChatVo vo = ChatVo.fromJson("""{"id":"7","data":"d","chatType":5,"fromUid":"u","time":9}""");
		ChatVo back = ChatVo.fromJson(vo.ToString());
		Assert.Equal(("7", "d", ChatType.World, "u", 9u), (back.id, back.data, back.chatType, back.fromUid, back.time));
		// ChatMgr and its non-public History are reached by reflection; History is cleared before
		// and after because Instance is shared with anything else that uses it.
		var t = typeof(ChatVo).Assembly.GetType("Model.Vos.ChatMgr");
		object mgr = t.GetProperty("Instance").GetValue(null);
		var history = (List<ChatVo>)t.GetProperty("History", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mgr);
		history.Clear();
		// Of six messages only three stay: world (5) and voice (2) are kept, types 0 and 1 are
		// not, and the voice message with id 1 and no fromUid is not kept after the world one with
		// that id, while id 1 with fromUid x is, giving 1, 1x, 2.
		foreach (string j in new[] { "{'id':'1','chatType':5}", "{'id':'1','chatType':2}", "{'id':'1','chatType':5,'fromUid':'x'}", "{'id':'2','chatType':2}", "{'id':'3','chatType':0}", "{'id':'4','chatType':1}" })
			t.GetMethod("Add").Invoke(mgr, new object[] { ChatVo.fromJson(j.Replace('\'', '"')) });
		Assert.Equal(new[] { "1", "1x", "2" }, history.ConvertAll(v => v.id + v.fromUid));
		history.Clear();
	}

	[Fact]
	public void ChatNodeTableTextEmojiTimersAndClear()
	{
		var (heard, show) = Chat();
		// chatType 3 treats data as a chat_msg row id: row 5 supplies the text, and its audio1
		// value m5 goes out as a notification body.
		ChatNode node = show("""{"id":"1","data":"5","chatType":3}""");
		Text lab = node.transform.Find("lab").GetComponent<Text>();
		Assert.Equal("table words", lab.text);
		Assert.Equal(new object[] { "m5" }, heard.Bodies);
		Assert.Equal((100f, ContentSizeFitter.FitMode.Unconstrained), (lab.rectTransform.sizeDelta.x, lab.GetComponent<ContentSizeFitter>().horizontalFit));
		show("""{"id":"2","data":"1","chatType":1}""");
		Transform emoji = node.transform.Find("emoji");
		Assert.False(lab.gameObject.activeSelf);
		TestScene.Frames(45);
		// The second emoji replaces the first rather than adding a child and restarts the hide
		// timer: it is still shown 46 frames after this call (91 overall) and gone by 61, while
		// the first call's timer alone would have ended at 61 overall.
		show("""{"id":"3","data":"1","chatType":1}""");
		TestScene.Frames(1);
		Assert.Equal(1, emoji.childCount);
		FrameAnimationUgui anim = emoji.GetChild(0).GetComponent<FrameAnimationUgui>();
		Assert.True(anim.m_play && emoji.gameObject.activeSelf);
		Assert.NotNull(anim.GetComponent<Image>().sprite);
		TestScene.Frames(45);
		Assert.True(emoji.gameObject.activeSelf);
		TestScene.Frames(15);
		Assert.False(emoji.gameObject.activeSelf);
		Assert.Equal(0, emoji.childCount);
		show("""{"id":"4","data":"9","chatType":1}""");
		Assert.Equal(0, emoji.childCount);
		show("""{"id":"5","data":"short","chatType":0}""");
		Assert.Equal(ContentSizeFitter.FitMode.PreferredSize, lab.GetComponent<ContentSizeFitter>().horizontalFit);
		// Stopping the node's coroutines cancels the pending hide, so the label stays shown past
		// 61 frames until Clear hides it.
		node.StopNodeCoroutines();
		TestScene.Frames(61);
		Assert.True(lab.gameObject.activeSelf);
		node.Clear();
		Assert.False(lab.gameObject.activeSelf);
	}

	static EmojiText Emoji(string name, string json)
	{
		TestScene.Start();
		return T9.Prefab("ui/" + name, """{"components":[{"type":"RectTransform","sizeDelta":""" + json + """},{"type":"UI.EmojiText","m_Font":{}}]}""").GetComponent<EmojiText>();
	}

	[Fact]
	public void EmojiTextFromShippedDataDrawsKeyAsSquareQuad()
	{
		EmojiText e = Emoji("et", "[200,100]");
		Assert.Same(EmojiData.Instance.mMaterial, e.material);
		Assert.Equal("UI/EmojiFont", e.material.shader.name);
		// The table is read afresh under a locale whose decimal mark is a comma.
		typeof(EmojiText).GetField("EmojiIndex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { e.text = "x\U0001F600y"; }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.Equal("x[a]y", e.text);
		TestScene.Frames(1);
		var v = e.meshVertices;
		Assert.Equal(12, v.Count);
		float m = 0.25f / 64;
		// The key quad spans -93 to -79 across and 36 to 50 up, 14 by 14, so it is square; the
		// quad for y begins at -79, where the key ends.
		Assert.Equal((-93f, 36f, -79f, 50f), (v[4].position.x, v[4].position.y, v[6].position.x, v[6].position.y));
		// UVs lie in a 0.25 cell inset by m = 0.25/64 on each side, from m to 0.25 - m.
		Assert.Equal((m, m, 0.25f - m, 0.25f - m), (v[4].uv1.x, v[4].uv1.y, v[6].uv1.x, v[6].uv1.y));
		Assert.Equal(-79f, v[8].position.x);
	}

	[Fact]
	public void EmojiTextJoinersSelectorsAndWrappedKeys()
	{
		EmojiText e = Emoji("et2", "[28,100]");
		foreach (var (i, o) in new[] { ("a\u2764\uFE0Fb\U0001F602", "a[c]b[b]"), ("\U0001F468\u200D\U0001F469\u200D\U0001F467!", "[d]!"), ("q\u200Dr\u2603", "qr\u2603") })
		{
			e.text = i;
			Assert.Equal(o, e.text);
		}
		e.text = "ab[a]cd";
		TestScene.Frames(1);
		var v = e.meshVertices;
		// In a 28-wide box the five quads are a, b, the key, c and d; the key's vertex 9 reaches x
		// 14, half the width, and c starts at the left edge -14, so the text wrapped after the
		// key.
		Assert.Equal(20, v.Count);
		Assert.Equal((14f, -14f, 33.2f, -7f), (v[9].position.x, v[12].position.x, System.MathF.Round(v[12].position.y, 3), v[16].position.x));
	}
}
