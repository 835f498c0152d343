using System;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LocalizationText : UnityEngine.UI.Text
{
    [SerializeField]
    public string LanguageBundle;  //多语言存放Excel文件名
    private string _textValue = null;
    public override string text
    {
        get
        {
            // Looked up on the first read after the text is set and then cached. An empty
            // LanguageBundle uses the default table, otherwise the named one.
            if (_textValue == null)
            {
                _textValue = base.text;
                if (string.IsNullOrEmpty(LanguageBundle))
                {
                    _textValue = LocalizationMgr.Instance.GetText(_textValue);
                }
                else
                {
                    _textValue = LocalizationMgr.Instance.GetTextWithTable(LanguageBundle, _textValue);
                }
                if (!string.IsNullOrEmpty(_textValue))
                {
                    // Turns the two characters backslash and n from the table into a real line
                    // break. Skipped when the lookup gives null or empty.
                    _textValue = _textValue.Replace("\\n", "\n");
                }
            }
            return _textValue;
        }
        set
        {
            base.text = value;
            _textValue = null;
        }
    }
}
