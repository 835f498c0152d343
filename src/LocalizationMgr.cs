/*
 * Picks a language code once and looks up translated strings by that code. The lazily built
 * singleton maps the device language to CN, IND or EN unless a saved setting supplies a code.
 * GetTextWithTable then reads the column named by that code from the requested table row.
 */
using UnityEngine;
using Data;
using TinyJSON;

public class LocalizationMgr  {
    public string lang;//语言标识
    private static LocalizationMgr _instance;
    private LocalizationMgr()
    {
        // currentLanguage is a field initializer, so it already holds Application.systemLanguage
        // when this constructor body runs.
        switch (currentLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                lang = "CN";
                break;
             case SystemLanguage.Indonesian:
                lang = "IND";
                break;
            default:
                lang = "EN";
                break;
        }
        // A saved language wins over the detected one; for example, system Indonesian with saved
        // "EN" ends as "EN".
        if ( Setting.setting.lang != string.Empty)//优先使用已有语言
        {
            lang = Setting.setting.lang;
        }
    }
    public static LocalizationMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationMgr();
            }
            return _instance;
        }
    }
    private SystemLanguage currentLanguage = Application.systemLanguage;

    #region 根据语言获取文本
    /// <summary>
    /// 获取对应语言key
    /// </summary>
    /// <param name="key"></param>
    /// <param name="arg"></param>
    /// <returns></returns>
    public string GetText(string key,params object[] arg)
    {
        return GetTextWithTable("localization_main", key, arg);
    }
    /// <summary>
    /// 根据table name,key 获取对应语言
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="key"></param>
    /// <param name="arg"></param>
    /// <returns></returns>
    public string GetTextWithTable(string tableName, string key, params object[] arg)
    {
        // Stays empty when the table has no rows, the key has no row, or the row has no value for
        // lang.
        string text = string.Empty;
        var table = TableReader.Instance.GetTable(tableName);
        if (table.rowCount != 0)
        {
            Node node = table.RowByID(key);
            if (!node.IsNull() && node.Get(lang) != null)
            {
                text = node.Get(lang).ToString();
                // Turns the two-character sequence backslash-n stored in table text into a real
                // line break.
                text = text.Replace("\\n", "\n");
                // Formatting runs only when arguments are given, so literal braces pass through
                // untouched otherwise. For example, "Lv {0}" with 5 gives "Lv 5".
                if (arg.Length > 0)
                {
                    text = string.Format(text, arg);
                }
            }

        }
        return text;
    }
    #endregion

}
