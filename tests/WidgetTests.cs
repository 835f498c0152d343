/*
 * Tests for the table view and several small UI widgets, each built from a JSON prefab written
 * into the test assets folder and loaded through ResourceMgr. The table tests read back which rows
 * are on screen, where they sit and which cell objects were reused. The widget tests drive
 * toggles, text copying and pointer events, advancing frames between events so that timing rules
 * such as double-click and hold-to-record come into play.
 */
using System.Collections.Generic;
using System.Linq;
using UI.ListView;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Util;
using Xunit;

/// <summary>
/// Cell that only records the row and data it was last given, so tests can read them back.
/// </summary>
public class T7Cell : ITableViewCell
{
	public int row;
	public object data;
	public override void SetRowNumber(int r, object d) { row = r; data = d; }
}

public class WidgetTests
{
	/// <summary>
	/// Data source with a size per row; `made` counts cells created new rather than taken from the
	/// reuse pool.
	/// </summary>
	class Source : ITableViewDataSource
	{
		public float[] sizes;
		public int made;
		public int GetNumberOfRowsForTableView(TableView t) => sizes.Length;
		public float GetSizeForIndexInTableView(TableView t, int i) => sizes[i];
		public ITableViewCell GetCellForRowInTableView(TableView t, int r)
		{
			// A new GameObject is made only when the pool under "T7Cell" is empty, so `made` stays
			// low when scrolling reuses cells.
			ITableViewCell c = t.GetReusableCell("T7Cell") ?? new GameObject("c" + ++made, typeof(RectTransform)).AddComponent<T7Cell>();
			c.SetRowNumber(r, null);
			return c;
		}
	}

	/// <summary>
	/// Start runs first because it resets the engine and sets the asset paths that the prefab is
	/// then written under and loaded from.
	/// </summary>
	static GameObject Load(string name, string json)
	{
		TestScene.Start();
		TestScene.WriteAsset("ui/t7/" + name + ".prefab", "{\"" + name + ".prefab\": " + json + "}");
		return ResourceMgr.Instance.LoadGameObject("ui/t7/" + name);
	}

	/// <summary>
	/// Root is 100×250 with a full-size viewport, so a vertical list of 100-high cells shows three
	/// rows at once; "@" alone points at the root's own TableView.
	/// </summary>
	static GameObject List() => Load("list", "{\"name\": \"list\", \"components\": [{\"type\": \"RectTransform\", \"sizeDelta\": [100, 250]}," +
		"{\"type\": \"ScrollRect\", \"content\": \"@view/content\", \"viewport\": \"@view\"}, {\"type\": \"TableView\"}," +
		"{\"type\": \"SimpleTableDataSource\", \"mTableCell\": \"@cell\", \"mTableView\": \"@\"}], \"children\": [" +
		"{\"name\": \"view\", \"components\": [{\"type\": \"RectTransform\", \"anchorMin\": [0, 0], \"anchorMax\": [1, 1], \"sizeDelta\": [0, 0]}], \"children\": [{\"name\": \"content\"}]}," +
		"{\"name\": \"cell\", \"components\": [{\"type\": \"RectTransform\", \"sizeDelta\": [100, 100]}, {\"type\": \"T7Cell\"}]}]}");

	static IEnumerable<T7Cell> Cells(Transform content) => Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<T7Cell>());

	/// <summary>
	/// Adds x and y of each active cell's position, since one of them is zero in either direction;
	/// a cell at row 1, y = -100, holding "r1" gives "1@-100r1".
	/// </summary>
	static string Rows(Transform content) => string.Join(" ", Cells(content).Where(c => c.gameObject.activeSelf)
		.OrderBy(c => c.row).Select(c => c.row + "@" + (((RectTransform)c.transform).anchoredPosition.x + ((RectTransform)c.transform).anchoredPosition.y) + c.data));

	[Fact]
	public void TableViewShowsRowsInViewAndReusesCellsOnScroll()
	{
		GameObject list = List();
		RectTransform content = (RectTransform)list.transform.Find("view/content");
		list.GetComponent<SimpleTableDataSource>().Refresh(Enumerable.Range(0, 10).Select(i => (object)("r" + i)).ToList());
		// Ten rows of 100 give a content height of 1000.
		Assert.Equal(1000f, content.sizeDelta.y);
		Assert.Equal("0@0r0 1@-100r1 2@-200r2", Rows(content));
		// Scrolled 350 down, the 250-high window spans 350 to 600, which covers rows 3 to 5.
		content.anchoredPosition = new Vector2(0, 350);
		TestScene.Frames(1);
		Assert.Equal("3@-300r3 4@-400r4 5@-500r5", Rows(content));
		// Still three children after scrolling, so the rows moved into view reused the old cells.
		Assert.Equal(3, content.childCount);
	}

	[Fact]
	public void TableViewSizesClampingReloadAndHorizontal()
	{
		GameObject list = List();
		TableView table = list.GetComponent<TableView>();
		RectTransform content = (RectTransform)list.transform.Find("view/content");
		Source src = new Source { sizes = new float[] { 50, 150, 100, 300 } };
		table.mDirection = TableView.Direction.Horizontal;
		table.dataSource = src;
		table.ReloadData();
		// Sizes 50+150+100+300 make 600 wide; the 100-wide window at 0 covers row 0 (0–50) and row
		// 1 (50–200).
		Assert.Equal(600f, content.sizeDelta.x);
		Assert.Equal("0@0 1@50", Rows(content));
		// Each cell takes its own size along the scroll axis; row 1 is 150 wide.
		Assert.Equal(new Vector2(150, 0), ((RectTransform)Cells(content).First(c => c.row == 1).transform).sizeDelta);
		// At -250 the window spans 250 to 350, covering row 2 (200–300) and row 3 (300–600).
		content.anchoredPosition = new Vector2(-250, 0);
		TestScene.Frames(1);
		Assert.Equal("2@200 3@300", Rows(content));
		// Far past the end only the last row is shown, not an empty view.
		content.anchoredPosition = new Vector2(-2000, 0);
		TestScene.Frames(1);
		Assert.Equal("3@300", Rows(content));
		src.sizes = new float[0];
		table.ReloadData();
		Assert.Equal("", Rows(content));
		// Only two cells were ever created across all scrolling and reloads, and one stays pooled
		// under its own key after an empty reload.
		Assert.Equal(2, src.made);
		Assert.Null(table.GetReusableCell("other"));
		Assert.NotNull(table.GetReusableCell("T7Cell"));
	}

	static GameObject Widgets() => Load("w", "{\"name\": \"w\", \"children\": [" +
		"{\"name\": \"tc\", \"components\": [{\"type\": \"Image\"}, {\"type\": \"Toggle\", \"isOn\": true}, {\"type\": \"ToggleColor\", \"target\": \"@tc:Image\", \"onColor\": {\"r\": 255, \"g\": 255, \"b\": 255, \"a\": 255}, \"offColor\": {\"a\": 255}}]}," +
		"{\"name\": \"ta\", \"components\": [{\"type\": \"Toggle\"}, {\"type\": \"ToggleActive\", \"mEnadbleList\": [\"@on\"], \"mDisableList\": [\"@off\"]}]}," +
		"{\"name\": \"on\"}, {\"name\": \"off\", \"active\": false}, {\"name\": \"src\", \"components\": [{\"type\": \"Text\", \"text\": \"hi\"}]}," +
		"{\"name\": \"copy\", \"components\": [{\"type\": \"Text\"}, {\"type\": \"TextCopy\", \"srcText\": \"@src\"}]}," +
		"{\"name\": \"tips\", \"components\": [{\"type\": \"EventTips\"}]}, {\"name\": \"rec\", \"components\": [{\"type\": \"RecordSoundButton\"}]}]}");

	static void Send<T>(GameObject go, ExecuteEvents.EventFunction<T> f) where T : IEventSystemHandler => PageTests.Send(go, f);

	[Fact]
	public void WidgetsFollowTogglesTextAndPointer()
	{
		Transform w = Widgets().transform;
		GameObject tips = w.Find("tips").gameObject, on = w.Find("on").gameObject, off = w.Find("off").gameObject;
		List<string> log = new List<string>();
		tips.GetComponent<EventTips>().onPress = p => log.Add("press" + p);
		TestScene.Frames(10);
		Image img = w.Find("tc").GetComponent<Image>();
		Assert.Equal(Color.white, img.color);
		Assert.True(!on.activeSelf && off.activeSelf);
		Send(w.Find("tc").gameObject, ExecuteEvents.pointerClickHandler);
		Send(w.Find("ta").gameObject, ExecuteEvents.pointerClickHandler);
		// Both clicks flip their toggles: tc turns off (black) and ta turns on, swapping which of
		// on and off is active.
		Assert.Equal(Color.black, img.color);
		Assert.True(on.activeSelf && !off.activeSelf);
		Assert.Equal("hi", w.Find("copy").GetComponent<Text>().text);
		w.Find("src").GetComponent<Text>().text = "yo";
		// The copy follows a source change one frame later.
		TestScene.Frames(1);
		Assert.Equal("yo", w.Find("copy").GetComponent<Text>().text);
		EventTriggerListener etl = EventTriggerListener.Get(tips);
		etl.onClick = g => log.Add("click");
		etl.onDoubleClick = g => log.Add("double");
		Send(tips, ExecuteEvents.pointerDownHandler);
		Send(tips, ExecuteEvents.pointerUpHandler);
		Send(tips, ExecuteEvents.pointerClickHandler);
		TestScene.Frames(3);
		// The second click, three frames after the first, logs "double" and then "click".
		Send(tips, ExecuteEvents.pointerClickHandler);
		Assert.Equal(new[] { "pressTrue", "pressFalse", "click", "double", "click" }, log);
		RecordSoundButton rec = w.Find("rec").GetComponent<RecordSoundButton>();
		rec.onPress.AddListener(() => log.Add("rec"));
		rec.onEnd.AddListener(() => log.Add("end"));
		Send(rec.gameObject, ExecuteEvents.pointerDownHandler);
		TestScene.Frames(35);
		Send(rec.gameObject, ExecuteEvents.pointerClickHandler);
		// Skips the five entries logged above.
		Assert.Equal(new[] { "rec", "end" }, log.Skip(5));
	}

	[Fact]
	public void DoubleClickTimingAndRecordButtonExitCancelAndShortPress()
	{
		GameObject go = Widgets().transform.Find("rec").gameObject;
		TestScene.Frames(10);
		EventTriggerListener etl = EventTriggerListener.Get(go);
		Assert.Same(etl, EventTriggerListener.Get(go));
		string log = "";
		etl.onDoubleClick = g => log += "double ";
		// Clicks fall at frames 0, 6, 12, 22 and 30; three doubles are expected from those four
		// gaps.
		foreach (int wait in new[] { 0, 6, 6, 10, 8 })
		{
			TestScene.Frames(wait);
			Send(go, ExecuteEvents.pointerClickHandler);
		}
		Assert.Equal("double double double ", log);
		RecordSoundButton rec = go.GetComponent<RecordSoundButton>();
		rec.onExit.AddListener(() => log += "exit ");
		rec.onCacel.AddListener(() => log += "cancel ");
		rec.onEnd.AddListener(() => log += "end ");
		log = "";
		Send(go, ExecuteEvents.pointerExitHandler);
		Send(go, ExecuteEvents.pointerDownHandler);
		Send(go, ExecuteEvents.pointerExitHandler);
		Send(go, ExecuteEvents.pointerExitHandler);
		Send(go, ExecuteEvents.pointerDownHandler);
		// This 20-frame hold is shorter than the 35- and 40-frame holds that end with "end".
		TestScene.Frames(20);
		Send(go, ExecuteEvents.pointerUpHandler);
		Send(go, ExecuteEvents.pointerClickHandler);
		Assert.Equal("exit cancel cancel ", log);
		Send(go, ExecuteEvents.pointerDownHandler);
		TestScene.Frames(40);
		Send(go, ExecuteEvents.pointerUpHandler);
		Send(go, ExecuteEvents.pointerClickHandler);
		Assert.Equal("exit cancel cancel cancel cancel end ", log);
	}
}
