using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a Binding reports to the object it binds.
/// </summary>
public interface IBindDelegate
{
    void OnBind(string name, Object o);

    bool OnClick(Button btn, string name);

    void OnPress(string name, bool isPress);

    bool OnValueChange(Toggle toggle, string name, bool ret);
}
