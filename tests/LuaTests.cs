/*
 * Runs Lua through the scene's LuaManager and checks its links to C#, the PureMVC facade, UI
 * pages, view bindings and table views. Run appends ok = true to the main script and waits until
 * ok is set, so the whole script has run before any assertion. View builds prefab JSON with btn,
 * tog and tips children and a Binding that names them. Poke then clicks, toggles, presses and
 * releases those children, and the Lua tables record each callback through the add function from
 * Log.
 */
using System.Linq;
using Client.UIFramework.UI;
using LuaMgr;
using SLua;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LuaTests
{
	static LuaState L => LuaManager.getInstance().luaState;

	static LuaState Run(string main)
	{
		TestScene.Start(main + "\nok = true");
		// The state is checked for null first, because it may not exist yet.
		TestScene.FramesUntil(() => L != null && L["ok"] != null);
		return L;
	}

	static string View(string name, string rect, string comps, string at = "@") =>
		"{\"name\": \"" + name + "\", \"components\": [{\"type\": \"RectTransform\", \"sizeDelta\": [" + rect + "]}, " + comps +
		"{\"type\": \"Binding\", \"mVariables\": [{\"name\": \"btn\", \"variable\": \"" + at + "btn\", \"type\": \"Button\"}, {\"name\": \"tog\", \"variable\": \"" + at + "tog\", \"type\": \"Toggle\"}," +
		"{\"name\": \"tips\", \"variable\": \"" + at + "tips\", \"type\": \"EventTips\"}]}], \"children\": [{\"name\": \"btn\", \"components\": [{\"type\": \"Button\"}]}," +
		"{\"name\": \"tog\", \"components\": [{\"type\": \"Toggle\"}]}, {\"name\": \"tips\", \"components\": [{\"type\": \"EventTips\"}]}]}";

	static void Write(string name, string json) => TestScene.WriteAsset("ui/t6/" + name + ".prefab", "{\"" + name + ".prefab\": " + json + "}");

	static void Send<T>(Component c, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler =>
		ExecuteEvents.Execute(c.gameObject, new PointerEventData(EventSystem.current), f);

	// Clicks btn, toggles tog, presses and releases tips under a view.
	static void Poke(Transform v)
	{
		TestScene.Frames(1);
		Send(v.Find("btn").GetComponent<Button>(), ExecuteEvents.pointerClickHandler);
		Send(v.Find("tog").GetComponent<Toggle>(), ExecuteEvents.pointerClickHandler);
		Send(v.Find("tips").GetComponent<EventTips>(), ExecuteEvents.pointerDownHandler);
		Send(v.Find("tips").GetComponent<EventTips>(), ExecuteEvents.pointerUpHandler);
	}

	const string Log = "log = {} function add(s) log[#log + 1] = s end\n";

	[Fact]
	public void MainScriptRunsAfterLoadGameAndReachesCSharp()
	{
		TestScene.WriteAsset("lua/t6/m.lua", "return {n = 7}");
		LuaState s = Run(@"local m = require 't6.m'
go = UnityEngine.GameObject('g', UnityEngine.RectTransform)
local b = go:AddComponent(UnityEngine.UI.Button)
b.onClick:AddListener(function() hits = (hits or 0) + 1 end)
b.onClick:Invoke()
go.transform.localPosition = UnityEngine.Vector3(1, m.n, 3)
local d, n = UI.UIDialog(), PureMVC.Patterns.Notification('a', m.n, 't')
res = table.concat({UIType.PopUp, d.uiPath, n.Name .. n.Body .. n.Type, tostring(AppFacade.getInstance():HasCommand('LoadGame')),
  Client.UIFramework.UI.LuaPage == nil and 'no' or 'page', UnityEngine.Application.streamingAssetsPath}, ' ')
a = {b = {}} function a.b.f(x) return x * 2 end");
		// res joins UIType.PopUp as 2, the dialog path, the notification's name, body and type,
		// the fact that LoadGame is registered, the fact that LuaPage is reachable from Lua, and
		// the streaming assets path, which is the scene's asset folder.
		Assert.Equal("2 ui/dialog/ui_dialog a7t true page " + TestScene.Assets, s["res"]);
		// Lua numbers come back as doubles.
		Assert.Equal(1.0, s["hits"]);
		Assert.Equal(7f, ((GameObject)s["go"]).transform.localPosition.y);
		Assert.NotNull(((GameObject)s["go"]).GetComponent<RectTransform>());
		// GetCache resolves a dotted path to a function and returns null when it is missing.
		Assert.Equal(6.0, LuaManager.getInstance().GetCache("a.b.f").call(3));
		Assert.Null(LuaManager.getInstance().GetCache("a.b.g"));
		LuaManager.Destroy();
		Assert.Null(LuaManager.getInstance().luaState);
		// Init builds a new state and runs the main script again, so hits is 1 in the new state
		// rather than carried over or doubled.
		LuaManager.getInstance().Init();
		Assert.NotSame(s, L);
		Assert.Equal(1.0, L["hits"]);
	}

	[Fact]
	public void LuaCommandMediatorsAndProxyThroughAppFacade()
	{
		LuaState s = Run(Log + @"local f = AppFacade.getInstance()
RegisteredCommand = {Execute = function(n) add(n.Name .. n.Body .. n.Type) end}
f:Register('t6.c', LuaCommand)
local function med(name, fail)
  return LuaMediator(name, nil, {OnRegister = function(self) add(name .. '+') end, OnRemove = function(self) add(name .. '-') end,
    ListNotificationInterests = function(self) return {'t6.n'} end,
    HandleNotification = function(self, n) if fail then error('boom') end add(name .. n.Body) end})
end
f:RegisterMediator(med('a', true)) f:RegisterMediator(med('b')) f:RegisterMediator(LuaMediator('c', nil, {}))
f:RegisterProxy(LuaProxy('p', 5, {onRegister = function(self) add('p+') end, onRemove = function(self) add('p-') end}))
f:Notice('t6.c', 'x', 'y') f:Notice('t6.n', '!')
f:RemoveMediator('a') f:RemoveMediator('b') f:RemoveMediator('c') f:RemoveProxy('p')
res = table.concat(log, ' ')");
		// The log shows the command's notice reaching RegisteredCommand.Execute and b still
		// handling t6.n after a raises an error. It also shows the empty mediator c joining and
		// leaving with no output, and the proxy's lowercase onRegister and onRemove running; the
		// error text ends up in lastError.
		Assert.Equal("a+ b+ p+ t6.cxy b! a- b- p-", s["res"]);
		Assert.Contains("boom", s.lastError);
	}

	[Fact]
	public void LuaPageShowsAndRoutesViewEventsToItsTable()
	{
		Write("page", View("page", "10, 10", ""));
		LuaState s = Run(Log + @"t = {Refresh = function(self) add('refresh') end, Active = function(self) add('active') end, Hide = function(self) add('hide') end,
  Awake = function(self, go) add('awake ' .. go.name .. tostring(self.gameObject == go and self.transform == go.transform) .. self.btn.name) end,
  OnClick = function(self, b, n) add('click ' .. n) end, OnPress = function(self, n, p) add('press ' .. n .. tostring(p)) end,
  OnValueChange = function(self, g, n, v) add('toggle ' .. n .. tostring(v)) return true end}
local P = Client.UIFramework.UI
page = P.LuaPage('ui/t6/page', t, UIType.PopUp, UIMode.DoNothing, UICollider.None)
P.Page.ShowPage('t6page', page, nil)");
		LuaPage page = (LuaPage)s["page"];
		// A PopUp page is placed under PopupRoot as its last child.
		Assert.Equal("PopupRoot", page.transform.parent.name);
		Assert.Equal(page.transform.parent.childCount - 1, page.transform.GetSiblingIndex());
		Poke(page.transform);
		Page.ClosePage("t6page");
		// Awake receives the page clone with self.gameObject, self.transform and the bound btn
		// already set, then Refresh and Active run before any event; press reports true then
		// false, and closing calls Hide.
		Assert.Equal("awake page(Clone)truebtn refresh active click btn toggle togtrue press tipstrue press tipsfalse hide",
			string.Join(" ", ((LuaTable)s["log"]).Select(p => p.value)));
		Assert.False(page.isActive());
	}

	[Fact]
	public void BindingInitReportsViewToTable()
	{
		Write("bind", View("bind", "10, 10", ""));
		LuaState s = Run("");
		GameObject v = Util.ResourceMgr.Instance.LoadGameObject("ui/t6/bind");
		s["view"] = v;
		s.doString(Log + @"t = {OnClick = function(self, b, n) add(n .. tostring(b == self.btn)) end, OnPress = function(self, n, p) add(n .. tostring(p)) end,
  OnValueChange = function(self, g, n, on) add(n .. tostring(on)) end}
view:GetComponent('Binding'):Init(t)");
		Poke(v.transform);
		// Init alone wires the view's events to the table, and OnClick receives the same button as
		// the bound self.btn.
		Assert.Equal("btntrue togtrue tipstrue tipsfalse", string.Join(" ", ((LuaTable)s["log"]).Select(p => p.value)));
	}

	[Fact]
	public void LuaTableViewRowsStartAtOneAndCellsReportClicks()
	{
		Write("list", "{\"name\": \"list\", \"components\": [{\"type\": \"RectTransform\", \"sizeDelta\": [100, 250]}," +
			"{\"type\": \"ScrollRect\", \"content\": \"@view/content\", \"viewport\": \"@view\"}, {\"type\": \"TableView\"}," +
			"{\"type\": \"LuaTableDataSource\", \"mTableCell\": \"@cell:LuaTableCell\", \"mTableView\": \"@:TableView\"}], \"children\": [" +
			"{\"name\": \"view\", \"components\": [{\"type\": \"RectTransform\", \"anchorMin\": [0, 0], \"anchorMax\": [1, 1], \"sizeDelta\": [0, 0]}], \"children\": [{\"name\": \"content\"}]}," +
			View("cell", "100, 100", "{\"type\": \"LuaTableCell\"},", "@cell/") + "]}");
		LuaState s = Run("");
		GameObject list = Util.ResourceMgr.Instance.LoadGameObject("ui/t6/list");
		s["src"] = list.GetComponent<LuaTableDataSource>();
		s.doString(@"Cell = {} Cell.__index = Cell
function Cell.create(cls) return setmetatable({}, cls) end
function Cell:SetRowNumber(row, data) self.row, self.data = row, data end
function Cell:OnClick(b, n) clicked = n .. self.row .. self.data end
src:Init(Cell) src:Refresh({'a', 'b', 'c', 'd', 'e'})");
		Transform content = list.transform.Find("view/content");
		var cells = Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<LuaTableCell>()).ToList();
		// A 250-high view with 100-high cells creates three cells for five items, and the first
		// Lua element a goes to row 0.
		Assert.Equal("0a 1b 2c", string.Join(" ", cells.Select(c => c.Target["row"] + "" + c.Target["data"])));
		Send(cells[1].transform.Find("btn").GetComponent<Button>(), ExecuteEvents.pointerClickHandler);
		// A click inside a cell reaches that cell's own Lua table together with its row and data.
		Assert.Equal("btn1b", s["clicked"]);
		Assert.Same(cells[2].transform.Find("tog").GetComponent<Toggle>(), cells[2].Target["tog"]);
	}

	[Fact]
	public void OverloadsByArgumentCountAndBadCallsGiveLuaErrors()
	{
		LuaState s = Run(@"local f, N = AppFacade.getInstance(), PureMVC.Patterns.Notification
local function e(fn, ...) local ok, m = pcall(fn, ...) return ok and 'ok' or (m:match('^[^\n]*'):gsub('^.-:%d+: ', '')) end
f:Register('t6.x', LuaCommand)
f:Notice('t6.x', 1)
res = table.concat({tostring(N('n').Body), N('n', 2).Body, N('n', 2, 't').Type, e(N), e(N, 1, 2, 3, 4), e(f.SendNotification, f), e(f.SendNotification, f, 'q', 1),
  e(f.Notice, f), e(LuaMediator, 'm', nil, nil), e(AppFacade), e(Client.UIFramework.UI.LuaPage, 'x')}, '|')");
		// Calls are matched by argument count: Notification accepts one to three arguments,
		// SendNotification needs a name, Notice with none reports its count, LuaMediator with a
		// nil table throws, and AppFacade cannot be built from Lua; e keeps only the first error
		// line without its position prefix.
		Assert.Equal("nil|2|t|New object failed.|New object failed.|No matched override function SendNotification to call|ok|no overload of Notice" +
			" takes these 0 argument(s)|System.Exception: LuaProxy Target is nil name: m|AppFacade can not be created from Lua|New object failed.", s["res"]);
		// pcall caught every failure, so nothing reached lastError.
		Assert.Null(s.lastError);
	}
}
