/*
 * Wires a prefab's serialized, named references to a handler, by default a Lua table. Each
 * BindVariable holds an object, a name and a type name. Its val gives the owning GameObject when
 * the type is "GameObject", and otherwise the component of that type on it. InitBinding copies
 * every val into a name-keyed dictionary, tells the handler about each new name, and hooks Button
 * clicks, Toggle changes and EventTips presses to the handler. It then empties the serialized
 * array, so only the first call binds anything. Get, SetText and SetActive later read from the
 * dictionary.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SLua;

[System.Serializable]
public class BindVariable
{
    /// <summary>
    /// Cache of the resolved GameObject. Unity's bool test treats a destroyed object as false, so a
    /// destroyed cache is resolved again from variable.
    /// </summary>
    private GameObject _go;

    public string name;

    public Object variable;

    /// <summary>
    /// Either "GameObject" or a component type name passed to GetComponent(string); Binding also
    /// matches "Button", "Toggle", their UnityEngine.UI forms and "EventTips".
    /// </summary>
    public string type;

    public Object val
    {
        get
        {
            if (isGameObject)
            {
                return gameObject;
            }

            // The component is looked up fresh on each read, so the result is null when the object
            // has no component of that type name.
            if (gameObject)
            {
                return gameObject.GetComponent(type);
            }

            return null;
        }
    }

    public bool isGameObject
    {
        get
        {
            return type == "GameObject";
        }
    }

    public GameObject gameObject
    {
        get
        {
            if (_go)
            {
                return _go;
            }

            if (isGameObject)
            {
                _go = variable as GameObject;
            }
            else
            {
                if (variable == null)
                {
                    return null;
                }

                // Accepts a GameObject even when type names a component, so val can still find
                // that component on it.
                if (variable.GetType() == typeof(GameObject))
                {
                    _go = variable as GameObject;
                    return _go;
                }

                // The cast throws for a component that is not a MonoBehaviour; the exception is
                // logged and null is returned.
                try
                {
                    var mono = (MonoBehaviour)variable;
                    if (mono)
                    {
                        _go = mono.gameObject;
                    }
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }

            return _go;
        }
    }
}

/// <summary>
/// Lua绑定脚本
/// </summary>
public class LuaBindDelegate : IBindDelegate
{
    /// <summary>
    /// The handler functions are read from the table once here, so functions added to the table
    /// later are never called.
    /// </summary>
    public LuaBindDelegate(LuaTable luaTable)
    {
        this.Target = luaTable;
        this.onClick = this.Target["OnClick"] as LuaFunction;
        this.onPress = this.Target["OnPress"] as LuaFunction;
        this.onValueChange = this.Target["OnValueChange"] as LuaFunction;
    }

    LuaFunction onBind;
    LuaFunction onClick;
    LuaFunction onPress;
    LuaFunction onValueChange;

	LuaTable Target;

    public void OnBind(string name, Object o)
    {
        if (this.Target == null)
        {
            return;
        }

        // Stores the bound object in the table under its binding name, so Lua code can reach it as
        // a field.
        this.Target[name] = o;
    }

    public bool OnClick(Button btn, string name)
    {
        if (this.onClick != null)
        {
            // The table is passed first so the Lua function receives it as self; the result is
            // always true whether or not a handler exists.
            this.onClick.call(this.Target, btn, name);
        }
        return true;
    }


    public void OnPress(string name, bool isPress)
    {
        if (this.onPress != null)
        {
            this.onPress.call(this.Target, name, isPress);
        }
    }
 

    public bool OnValueChange(Toggle toggle, string name, bool ret)
    {
        if (this.onValueChange != null)
        {
            this.onValueChange.call(this.Target, toggle, name, ret);
        }
        return true;
    }
}

/// <summary>
///绑定
/// </summary>
[ExecuteInEditMode]
public class Binding : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    public BindVariable[] mVariables = new BindVariable[0];

    /// <summary>
    /// Outlives the cleared mVariables and backs every Get lookup.
    /// </summary>
    private Dictionary<string, Object> keyMapVal = new Dictionary<string, Object>();

    public void Init(SLua.LuaTable target)
    {
        // With a null table nothing is bound and mVariables stays as it is.
        if (target == null)
        {
            return;
        }

        InitBinding(new LuaBindDelegate(target));
    }

    /// <summary>
    /// 初始化绑定
    /// </summary>
    public void InitBinding(IBindDelegate target)
    {
        for (int i = 0; i < mVariables.Length; i++)
        {
            var mVariable = mVariables[i];

            // On a duplicate name the later value replaces the dictionary entry, but OnBind is not
            // called again, so the handler keeps the first object.
            if (keyMapVal.ContainsKey(mVariable.name))
            {
                keyMapVal[mVariable.name] = mVariable.val;
            }
            else
            {
                if (target != null)
                {
                    target.OnBind(mVariable.name, mVariable.val);
                }
                keyMapVal.Add(mVariable.name, mVariable.val);
            }
        }

        if (target != null)
        {
            for (int i = 0; i < mVariables.Length; i++)
            {
                var mVariable = mVariables[i];
                // Copied per iteration so each listener reports its own name.
                var keyRef = mVariable.name;

                if (mVariable.type == "UnityEngine.UI.Button" || mVariable.type == "Button")
                {
                    var btn = mVariable.val as Button;

                    btn.onClick.AddListener(() =>
                    {
                        target.OnClick(btn, keyRef);
                    });
                }

                if (mVariable.type == "UnityEngine.UI.Toggle" || mVariable.type == "Toggle")
                {
                    var toggle = mVariable.val as Toggle;

                    toggle.onValueChanged.AddListener((ret) =>
                    {
                        target.OnValueChange(toggle, keyRef, ret);
                    });
                }

                if (mVariable.type == "EventTips")
                {
                    var tips = mVariable.val as EventTips;
                    // Assignment replaces any earlier onPress, so one EventTips reports to one
                    // handler only.
                    tips.onPress = (bool ret)=>{
                        target.OnPress(keyRef, ret);
                    };
                }

                mVariable.variable = null;
                mVariable.type = null;
                mVariable.name = null;
                mVariables[i] = null;
            }
        }

        // Runs even with a null handler, so the entries are gone after any call.
        mVariables = new BindVariable[0];
    }


    public T Get<T>(string key) where T : Object
    {
        if (keyMapVal.ContainsKey(key))
        {
            // The as cast gives null without logging when the stored object is of another type.
            return keyMapVal[key] as T;
        }
        Debuger.Log("Can't Find " + key);
        return null;
    }

    public Object Get(string key)
    {
        if (keyMapVal.ContainsKey(key))
        {
            return keyMapVal[key];
        }
        Debuger.Log("Can't Find " + key);
        return null;
    }

    internal void SetText(string key, string msg)
    {
        var txt = Get<Text>(key);
        if (txt)
        {
            txt.text = msg;
        }
    }

    internal void SetActive(string key, bool ret)
    {
        // For a component value the GameObject cast gives null, so the MonoBehaviour lookup is
        // tried next; a missing key logs twice.
        var go=Get<GameObject>(key);
        if(go)
        {
            go.SetActive(ret);
        }
        else
        {
            var com=Get<MonoBehaviour>(key);
            if(com)
            {
                com.gameObject.SetActive(ret);
            }         
        }       
    }
}
