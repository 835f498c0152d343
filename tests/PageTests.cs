/*
 * Exercises the Page UI framework in a test scene. T7Page records each lifecycle and binding
 * callback it receives, and Med records the notification bodies it handles. Scene starts the scene
 * and writes one prefab per view name, and Send fires pointer events at bound controls. The tests
 * cover layer parenting, HideOther hiding, closing, ClearNodes, the dialog's button layouts and
 * callbacks, and the loading page's frame-timed message and hide.
 */
using System.Collections.Generic;
using Client.UIFramework.UI;
using Mvc.View;
using PureMVC.Patterns;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each overridden hook appends one entry to log, so a test can assert the exact order and
/// arguments of the framework's callbacks. The view name picks the prefab under ui/t7/.
/// </summary>
public class T7Page : Page
{
	/// <summary>
	/// Every constructor sets this field, so after ShowPage&lt;T7Page&gt;() a test can still reach
	/// the instance the framework built for itself.
	/// </summary>
	public static T7Page last;
	public List<string> log = new List<string>();
	/// <summary>
	/// ShowPage&lt;T7Page&gt;() is called without an instance, so it relies on this constructor. It
	/// gives a Fixed, HideOther page on view "v".
	/// </summary>
	public T7Page() : this(UIType.Fixed, UIMode.HideOther, "v") { }
	public T7Page(UIType t, UIMode m, string view) : base(t, m, UICollider.Normal) { uiPath = "ui/t7/" + view; last = this; }
	public override void Awake(GameObject go) => log.Add("awake");
	/// <summary>
	/// When no data is given, data appends nothing, so the entry is "refresh " with a trailing
	/// space, as the assertions expect.
	/// </summary>
	public override void Refresh() => log.Add("refresh " + data);
	public override bool OnClick(Button b, string n) { log.Add("click " + n); return true; }
	public override bool OnValueChange(Toggle t, string n, bool on) { log.Add("toggle " + n + on); return true; }
	public override void OnPress(string n, bool p) => log.Add("press " + n + p);
}

public class PageTests
{
	/// <summary>
	/// The mediator is registered as "t7" and lists only "t7.ping" as an interest. Handle stores
	/// each body it receives, which lets a test show that other notices are filtered out.
	/// </summary>
	class Med : ClientMediator
	{
		public List<object> got = new List<object>();
		public Med(object view) : base("t7", view) { }
		public override IList<string> getListNotificationInterests() => new List<string> { "t7.ping" };
		public override void Handle(Notification n) => got.Add(n.Body);
	}

	/// <summary>
	/// The target is a Component's GameObject or the GameObject passed in. Any other Object fails
	/// the cast.
	/// </summary>
	internal static void Send<T>(Object o, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler =>
		ExecuteEvents.Execute(o is Component c ? c.gameObject : (GameObject)o, new PointerEventData(EventSystem.current), f);

	/// <summary>
	/// When called with no view names, it only starts the scene, as the dialog and loading tests
	/// do.
	/// </summary>
	static Transform Scene(params string[] views)
	{
		Transform ui = TestScene.Start();
		// Each prefab's Binding maps btn, tog, tips and lab to a child of the same name that
		// carries a Button, Toggle, EventTips or Text. Get<T>(name) resolves through this mapping.
		foreach (string v in views)
			TestScene.WriteAsset("ui/t7/" + v + ".prefab", "{\"" + v + ".prefab\": {\"name\": \"" + v + "\", \"components\": [{\"type\": \"Binding\", \"mVariables\": [" +
				"{\"name\": \"btn\", \"variable\": \"@btn\", \"type\": \"Button\"}, {\"name\": \"tog\", \"variable\": \"@tog\", \"type\": \"Toggle\"}," +
				"{\"name\": \"tips\", \"variable\": \"@tips\", \"type\": \"EventTips\"}, {\"name\": \"lab\", \"variable\": \"@lab\", \"type\": \"Text\"}]}]," +
				"\"children\": [{\"name\": \"btn\", \"components\": [{\"type\": \"Button\"}]}, {\"name\": \"tog\", \"components\": [{\"type\": \"Toggle\"}]}," +
				"{\"name\": \"tips\", \"components\": [{\"type\": \"EventTips\"}]}, {\"name\": \"lab\", \"components\": [{\"type\": \"Text\"}]}]}}");
		return ui;
	}

	[Fact]
	public void PageLoadsViewOnceAndRoutesBindingEvents()
	{
		Transform ui = Scene("v");
		Page.ShowPage<T7Page>();
		T7Page p = T7Page.last;
		// One frame runs before the parent is checked.
		TestScene.Frames(1);
		// A Fixed page is parented under Root/FixedRoot.
		Assert.Equal(ui.Find("Root/FixedRoot"), p.transform.parent);
		Send(p.Get<Button>("btn"), ExecuteEvents.pointerClickHandler);
		Send(p.Get<Toggle>("tog"), ExecuteEvents.pointerClickHandler);
		// Pointer down and then pointer up reach OnPress, first with true and then with false.
		Send(p.Get<EventTips>("tips"), ExecuteEvents.pointerDownHandler);
		Send(p.Get<EventTips>("tips"), ExecuteEvents.pointerUpHandler);
		// The log of the first page gains only "refresh 7" and no second "awake". So the page
		// already registered as "T7Page" takes the new data, and the view is not loaded again.
		Page.ShowPage("T7Page", new T7Page(), 7);
		Assert.Equal(new[] { "awake", "refresh ", "click btn", "toggle togTrue", "press tipsTrue", "press tipsFalse", "refresh 7" }, p.log);
		// Get returns the very Text component on the child named lab.
		Assert.Same(p.transform.Find("lab").GetComponent<Text>(), p.Get<Text>("lab"));
		Assert.True(p.isActive());
		Page.ClosePage("T7Page");
		Assert.False(p.isActive() || p.gameObject.activeSelf);
	}

	[Fact]
	public void LayersHideOtherCloseAndClearNodes()
	{
		Transform ui = Scene("n", "p", "x", "v");
		// No prefab was written for the view "missing", so lost has nothing to load.
		T7Page n = new T7Page(UIType.Normal, UIMode.DoNothing, "n"), pop = new T7Page(UIType.PopUp, UIMode.DoNothing, "p"),
			none = new T7Page(UIType.None, UIMode.DoNothing, "x"), lost = new T7Page(UIType.Normal, UIMode.DoNothing, "missing");
		Page.ShowPage("n", n, null);
		Page.ShowPage("p", pop, null);
		Page.ShowPage("x", none, null);
		Assert.Equal(ui.Find("Root/NormalRoot"), n.transform.parent);
		Assert.Equal(ui.Find("Root/PopupRoot"), pop.transform.parent);
		// A page of UIType.None is parented straight under Root.
		Assert.Equal(ui.Find("Root"), none.transform.parent);
		// T7Page always passes UICollider.Normal, which yields a first child named Collider.
		Assert.Equal("Collider", n.transform.GetChild(0).name);
		Assert.True(n.isActive() && pop.isActive() && none.isActive());
		// Showing the Fixed HideOther page hides all three DoNothing pages.
		Page.ShowPage<T7Page>();
		T7Page fixedPage = T7Page.last;
		Assert.False(n.isActive() || pop.isActive() || none.isActive());
		Page.ClosePage(pop);
		// Showing a DoNothing page leaves the Fixed page visible.
		Page.ShowPage("n", n, null);
		Assert.True(fixedPage.isActive() && n.isActive());
		// Showing a page with no prefab, closing it, closing an unknown name and showing under a
		// null name all return without throwing, and lost.gameObject stays null.
		Page.ShowPage("lost", lost, null);
		Page.ClosePage(lost);
		Page.ClosePage("nobody");
		Page.ShowPage(null, n, null);
		Assert.Null(lost.gameObject);
		Page.ClosePage(n);
		Assert.False(n.isActive());
		// After ClearNodes, ShowPage<T7Page>() builds a new page whose log starts again with awake
		// and refresh.
		Page.ClearNodes();
		Page.ShowPage<T7Page>();
		Assert.NotSame(fixedPage, T7Page.last);
		Assert.Equal(new[] { "awake", "refresh " }, T7Page.last.log);
	}

	[Fact]
	public void MediatorShowsClosesAndHandlesItsInterests()
	{
		Scene("v");
		T7Page p = new T7Page();
		// other wraps a string rather than a Page.
		Med m = new Med(p), other = new Med("not a page");
		AppFacade.getInstance().RegisterMediator(m);
		// This shows the wrapped page with 3 as its data.
		m.ShowPage(3);
		Assert.True(m.isActive());
		Assert.Equal(3, p.data);
		AppFacade.getInstance().Notice("t7.ping", "a");
		// Only "t7.ping" is among the interests, so "b" never reaches Handle.
		AppFacade.getInstance().Notice("t7.other", "b");
		Assert.Equal(new object[] { "a" }, m.got);
		m.ClosePage();
		// ShowPage on a mediator whose view is not a Page leaves it inactive without throwing.
		other.ShowPage(1);
		Assert.False(m.isActive() || p.gameObject.activeSelf || other.isActive());
	}

	/// <summary>
	/// The dialog is shown under the name "UI.UIDialog". Later calls reuse the dialog first
	/// registered under that name, so the returned instance is the live one only on the first call.
	/// </summary>
	static UIDialog Dialog(object data)
	{
		UIDialog d = new UIDialog();
		Page.ShowPage("UI.UIDialog", d, data);
		return d;
	}

	/// <summary>
	/// The result lists the active buttons in the fixed order ok, cancel, one, close, each followed
	/// by a space. For example, a two-button dialog gives "btn_ok btn_cancel ".
	/// </summary>
	static string Shown(UIDialog d)
	{
		string s = "";
		foreach (string b in new[] { "btn_ok", "btn_cancel", "btn_one", "btn_close" })
			if (d.Get<Button>(b).gameObject.activeSelf) s += b + " ";
		return s;
	}

	[Fact]
	public void DialogFromStringShowsOneButtonAndCloses()
	{
		Transform ui = Scene();
		UIDialog d = Dialog("hello");
		Assert.Equal(ui.Find("Root/PopupRoot"), d.transform.parent);
		Assert.Equal("hello", d.Get<Text>("labMsg").text);
		// A plain string message yields only the one-button layout.
		Assert.Equal("btn_one ", Shown(d));
		Send(d.Get<Button>("btn_one"), ExecuteEvents.pointerClickHandler);
		Assert.False(d.isActive());
	}

	[Fact]
	public void DialogInfoChoosesButtonsAndEachButtonCallsItsCallback()
	{
		Scene();
		string calls = "";
		// Both callbacks append to calls, which makes the order of invocation visible.
		UIDialog.DialogInfo Info(UIDialog.DialogType t) => new UIDialog.DialogInfo { msg = "m", tips = "t", type = t, onOk = () => calls += "ok ", onCancel = () => calls += "cancel " };
		UIDialog d = Dialog(Info(UIDialog.DialogType.TwoButton));
		Assert.Equal("btn_ok btn_cancel ", Shown(d));
		Assert.Equal("t", d.Get<Text>("labTips").text);
		foreach (var (type, button) in new[] { (UIDialog.DialogType.TwoButton, "btn_ok"), (UIDialog.DialogType.TwoButton, "btn_cancel"),
			(UIDialog.DialogType.OneButton, "btn_one"), (UIDialog.DialogType.NoButton, "btn_close") })
		{
			// The returned dialog is ignored and d's buttons are clicked, because each show reuses
			// the dialog registered first.
			Dialog(Info(type));
			Send(d.Get<Button>(button), ExecuteEvents.pointerClickHandler);
			Assert.False(d.isActive());
		}
		// The ok, cancel and one buttons add "ok ", "cancel " and "ok ", and the close button of a
		// NoButton dialog adds nothing.
		Assert.Equal("ok cancel ok ", calls);
		// Data that is neither a string nor a DialogInfo, here 5, shows only the close button.
		Dialog(5);
		Assert.Equal("btn_close ", Shown(d));
	}

	[Fact]
	public void LoadingShowsMessageAfterDelayAndHidesAfterATenthGivingBackThePagesItHid()
	{
		Transform ui = Scene("n");
		T7Page game = new T7Page(UIType.Normal, UIMode.HideOther, "n");
		Page.ShowPage("n", game, null);
		// No ui_loadgame(Clone) object exists while the game page is shown.
		Assert.Null(GameObject.Find("ui_loadgame(Clone)"));
		UILoading l = new UILoading();
		Page.ShowPage("UI.UILoading", l, "wait");
		GameObject msg = l.Get<GameObject>("msg");
		// After 13 frames the loading page is up and has hidden the HideOther game page, but its
		// message is still hidden. After 3 more frames, 16 in all, the message shows the text
		// passed as data.
		TestScene.Frames(13);
		Assert.True(l.isActive() && !msg.activeSelf && !game.isActive());
		TestScene.Frames(3);
		Assert.True(msg.activeSelf);
		Assert.Equal("wait", l.Get<Text>("labMsg").text);
		// Closing does not hide the page at once. It is still up after 2 frames, gone after 4, and
		// the page it hid is active again.
		Page.ClosePage(l);
		TestScene.Frames(2);
		Assert.True(l.isActive() && msg.activeSelf);
		TestScene.Frames(2);
		Assert.False(l.isActive() || msg.activeSelf);
		Assert.True(game.isActive());
		Assert.Null(GameObject.Find("ui_loadgame(Clone)"));
		Page.ClosePage(game);
		// ui_loadgame(Clone) appears only once the game page is closed.
		Assert.NotNull(GameObject.Find("ui_loadgame(Clone)"));
	}

	[Fact]
	public void LoadingShowDuringHideKeepsItUpAndHideBeforeDelayShowsNothing()
	{
		Scene();
		UILoading l = new UILoading();
		Page.ShowPage("UI.UILoading", l, "a");
		GameObject msg = l.Get<GameObject>("msg");
		// After 16 frames the message is visible, as in the previous test.
		TestScene.Frames(16);
		Page.ClosePage(l);
		TestScene.Frames(1);
		// Reshowing one frame after the close, while the hide is still pending, keeps the page and
		// message up and changes the text to "b".
		Page.ShowPage("UI.UILoading", l, "b");
		TestScene.Frames(6);
		Assert.True(l.isActive() && msg.activeSelf);
		Assert.Equal("b", l.Get<Text>("labMsg").text);
		Page.ClosePage(l);
		TestScene.Frames(4);
		// Here the page is closed 5 frames after it is shown, short of the 16 frames the message
		// needed, and after 20 more frames neither the page nor the message is active.
		Page.ShowPage("UI.UILoading", l, "c");
		TestScene.Frames(5);
		Page.ClosePage(l);
		TestScene.Frames(20);
		Assert.False(l.isActive() || msg.activeSelf);
	}
}
