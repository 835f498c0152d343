/*
 * Holds app configuration read lazily from setting.json. The static setting property loads the
 * file through FileUtils on first use, and every later read returns the same cached instance.
 */
using UnityEngine;
using System;

[Serializable]
public class Setting
{

	public string api;
	public int port;
	public string androidBuglyID;
	public string iOSBuglyID;
	public string androidYoumengID;
	public string iOSYoumengID;
	public string platform;
	// 客户端下载链接
	public string downloadLink;
	// 分享链接
	public string shareGameUrl;
	public string shareFBGameUrl;
	public bool isDebug = true;
	public bool update = true;
	private static Setting mSetting;
	public string appLink;
	public string appName;

	public bool ForIosAudit;

	public string IP;

	public string version;

	public string lang;

	//当前版本
	public int bundleVersionCode;

	// Appsflyer Channel ID 渠道号
	public int channelId;

	// FB斗地主地址
	public string fbFanPage;

	// 数据收集地址
	public string dataCollect;

	// 公告地址
	public string announcementURL;
	// 反馈地址
	public string feedbackURL;

	public string gamescore;

	public int gameListType;

	public static Setting setting
	{
		get
		{
			if(mSetting == null)
			{
				FileUtils util = FileUtils.getInstance();
				mSetting = LoadSetting(util.getFullPath("setting.json"));
			}
			return mSetting;
		}
	}

	public static Setting LoadSetting(string path)
	{
		// A missing file throws. A file that decodes to an empty string yields a new Setting with
		// its field defaults, such as isDebug and update set to true.
		if (!FileUtils.getInstance().isFileExist(path))
		{
			throw new Exception("请执行Setting->Build");
		}

		string data = GetSettingStr(path);
		Setting setting;
		if (!string.IsNullOrEmpty(data))
		{
			// JsonUtility maps JSON keys onto the public fields by name; the private static cache
			// field is not serialized.
			setting = JsonUtility.FromJson<Setting>(data);
		}
		else
		{
			setting = new Setting();
		}

		return setting;
	}

	private static string GetSettingStr(string path)
	{
		if (path == string.Empty)
		{
			return string.Empty;
		}

		FileUtils fu = FileUtils.getInstance();
		byte[] data = fu.getBytes(path);
		// The file bytes pass through Util.Tool.AecDeCode first, and only its output is read as
		// UTF-8 JSON text.
		data = Util.Tool.AecDeCode(data);
		var str = System.Text.Encoding.UTF8.GetString (data);
		return str;
	}
}
