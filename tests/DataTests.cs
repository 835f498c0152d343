/*
 * Checks settings loading, language choice, localized lookups and locally stored data against the
 * scene's asset folders. Set overwrites private statics by reflection, mainly to null cached
 * singletons so the next access rebuilds them; Lang uses it to reread setting.json under a chosen
 * system language. Tests that rewrite setting.json save its bytes first, and Restore writes them
 * back and clears the Setting, LocalizationMgr and TableReader caches so later tests start from
 * the shipped state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Config;
using UnityEngine;
using Util;
using Xunit;

public class DataTests
{
	static void Set(Type t, string field, object v) => t.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, v);
	static string SettingFile => Path.Combine(TestScene.Assets, "setting.json");

	static string Lang(SystemLanguage sys, string json)
	{
		Application.systemLanguage = sys;
		TestScene.WriteSetting(json);
		Set(typeof(LocalizationMgr), "_instance", null);
		return LocalizationMgr.Instance.lang;
	}

	static void Restore(byte[] shipped)
	{
		File.WriteAllBytes(SettingFile, shipped);
		Set(typeof(Setting), "mSetting", null);
		Set(typeof(LocalizationMgr), "_instance", null);
		Set(typeof(Data.TableReader), "_ins", null);
		TestScene.WriteAsset("table/localization_main.json", null);
	}

	[Fact]
	public void SettingsAndLocalizationThroughTheScene()
	{
		byte[] shipped = File.ReadAllBytes(SettingFile);
		try
		{
			Transform ui = TestScene.Start();
			Assert.Equal("http://127.0.0.1:8080/collect", Setting.setting.dataCollect);
			Assert.Equal(1, Setting.setting.channelId);
			// The table reader is cleared before the tables are written so the new localization
			// files are read rather than a cached copy.
			Set(typeof(Data.TableReader), "_ins", null);
			TestScene.WriteAsset("table/localization_main.json", @"[{""id"":""hi"",""CN"":""你好{0}"",""EN"":""Hi\\nthere {0}"",""IND"":""Halo {0}""}]");
			TestScene.WriteAsset("table/t8_loc.json", @"[{""id"":""n"",""EN"":""{0}-{1}""},{""id"":5,""CN"":""五""},{""id"":6,""CN"":""六""}]");
			Assert.Equal("EN", Lang(SystemLanguage.English, "{\"lang\":\"\"}"));
			var lt = new GameObject("lt", typeof(RectTransform)).AddComponent<LocalizationText>();
			lt.transform.SetParent(ui.Find("Root/NormalRoot"), false);
			lt.text = "hi";
			// The screen dump shows the raw table text with its backslash-n, while GetText turns
			// it into a newline and fills {0} with 7.
			Assert.Contains("lt [Hi\\nthere {0}]", EngineHost.Screen(ui));
			LocalizationMgr m = LocalizationMgr.Instance;
			Assert.Equal("Hi\nthere 7", m.GetText("hi", 7));
			Assert.Equal("a-2", m.GetTextWithTable("t8_loc", "n", "a", 2));
			// Row 5 has no EN column, and a missing row or a missing table also yields an empty
			// string instead of an error.
			Assert.Equal("", m.GetTextWithTable("t8_loc", "5"));
			Assert.Equal("", m.GetTextWithTable("t8_loc", "none"));
			Assert.Equal("", m.GetTextWithTable("t8_missing", "n"));
			m.lang = "CN";
			Assert.Equal("五", m.GetTextWithTable("t8_loc", "5"));
			Assert.Equal("你好x", m.GetText("hi", "x"));
			var tab = new GameObject("tab").AddComponent<LocalizationText>();
			// With LanguageBundle set, each text assigned is taken as an id in that table and
			// replaced by its entry.
			tab.LanguageBundle = "t8_loc";
			tab.text = "5";
			Assert.Equal("五", tab.text);
			tab.text = "6";
			Assert.Equal("六", tab.text);
		}
		finally { Restore(shipped); }
	}

	[Fact]
	public void SettingFileRulesAndLanguageChoice()
	{
		byte[] shipped = File.ReadAllBytes(SettingFile);
		try
		{
			TestScene.Start();
			var e = Assert.Throws<Exception>(() => Setting.LoadSetting("t8/none.json"));
			Assert.Equal("请执行Setting->Build", e.Message);
			// An empty setting file keeps the defaults isDebug and update true; a partial one
			// overrides only the keys it names.
			TestScene.WriteSetting("");
			Assert.True(Setting.setting.isDebug && Setting.setting.update);
			TestScene.WriteSetting("{\"port\":7,\"isDebug\":false}");
			Assert.True(Setting.setting.port == 7 && !Setting.setting.isDebug && Setting.setting.update);
			Assert.Equal("CN", Lang(SystemLanguage.ChineseSimplified, "{\"lang\":\"\"}"));
			Assert.Equal("CN", Lang(SystemLanguage.ChineseTraditional, "{\"lang\":\"\"}"));
			Assert.Equal("IND", Lang(SystemLanguage.Indonesian, "{\"lang\":\"\"}"));
			Assert.Equal("EN", Lang(SystemLanguage.Unknown, "{\"lang\":\"\"}"));
			// A lang set in the file wins over the system language.
			Assert.Equal("IND", Lang(SystemLanguage.Chinese, "{\"lang\":\"IND\"}"));
		}
		finally { Restore(shipped); }
	}

	public class Save { public string name; public int level; public List<int> ids; }

	[Fact]
	public void SavedDataAppConfigAndClock()
	{
		TestScene.Start();
		Tool.SaveSetting("t8.user", "名字=1");
		string file = Path.Combine(Tool.GetSettingPath(), FileUtils.getInstance().GenMd5("t8.user"));
		// The file is named by the MD5 of the key and does not hold the plain value, yet
		// GetSetting reads it back.
		Assert.NotEqual("名字=1", File.ReadAllText(file));
		Assert.Equal("名字=1", Tool.GetSetting("t8.user"));
		Tool.RemoveSetting("t8.user");
		Assert.False(File.Exists(file));
		Assert.Equal("", Tool.GetSetting("t8.user"));

		Tool.SaveObjectToJsonFile(new Save { name = "a", level = 3, ids = new List<int> { 4, 5 } }, "t8/save.json");
		Assert.True(File.Exists(Path.Combine(TestScene.Writable, "t8/save.json")));
		Save s = Tool.LoadObjectFromJsonFile<Save>("t8/save.json");
		Assert.Equal(("a", 3, 5), (s.name, s.level, s.ids[1]));
		// A missing file yields an object with default fields, not null.
		Assert.Null(Tool.LoadObjectFromJsonFile<Save>("t8/none.json").name);

		try
		{
			AppConfig.SoundType = 2; AppConfig.CloseVoice = 5; AppConfig.CanVibrate = false; AppConfig.IsZoom = true;
			AppConfig.ClientVersion = "1.2";
			Assert.Equal((2, 5, 0, 1), (PlayerPrefs.GetInt("SoundType"), PlayerPrefs.GetInt("CloseVoice"), PlayerPrefs.GetInt("CanVibrate", 9), PlayerPrefs.GetInt("IsZoom")));
			Assert.True(AppConfig.SoundType == 2 && AppConfig.CloseVoice == 5 && !AppConfig.CanVibrate && AppConfig.IsZoom);
			Assert.False(PlayerPrefs.HasKey("ClientVersion"));
			long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
			// DelayTime is kept as an offset from the clock: setting now + 5000 reads back about
			// 5000, and GetTime(now + 65000) gives (65000 - 5000) / 1000 = 60 seconds; with now -
			// 3000, GetTime(now + 10000) gives (10000 + 3000) / 1000 = 13.
			AppConfig.DelayTime = now + 5000;
			Assert.InRange(AppConfig.DelayTime, 4500, 5000);
			Assert.InRange(Tool.GetTime(now + 65000), 59.5, 60.01);
			AppConfig.DelayTime = now - 3000;
			Assert.InRange(AppConfig.DelayTime, -3500, -3000);
			Assert.InRange(Tool.GetTime(now + 10000), 12.5, 13.01);
		}
		finally
		{
			AppConfig.SoundType = 0; AppConfig.CloseVoice = 0; AppConfig.CanVibrate = true; AppConfig.IsZoom = false;
			AppConfig.ClientVersion = "";
			// The private delayTime is zeroed directly, because the setter takes an absolute time.
			Set(typeof(AppConfig), "delayTime", 0L);
		}
	}
}
