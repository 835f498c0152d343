/*
 * Bridges a list-view cell to a Lua object. Init creates the Lua instance from a class table and,
 * when a Binding component is attached, caches its OnClick, OnPress and OnValueChange functions
 * and registers with the binding. Bound UI events and objects are then passed on to that instance,
 * and SetRowNumber forwards each row's index and data to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UI.ListView;
using SLua;

public class LuaTableCell : ITableViewCell, IBindDelegate
{
    public int index;

    LuaTable target;
    public LuaTable Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    LuaFunction onClick;
    LuaFunction onPress;
    LuaFunction onValueChange;
    public void Init(LuaTable cls)
    {
        try
        {
            // use Class type to create new object
            target = (LuaTable)cls.invoke("create", cls);
            var binding = GetComponent<Binding>();
            if (binding)
            {
                // Handlers are read only when a Binding is present; a missing entry stays null,
                // and that event is then skipped.
                onClick = target["OnClick"] as LuaFunction;
                onPress = target["OnPress"] as LuaFunction;
                onValueChange = target["OnValueChange"] as LuaFunction;
                binding.InitBinding(this);
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    public bool OnClick(Button btn, string name)
    {
        // Target goes first as self, and the result is always true.
        if (onClick != null) onClick.call(Target, btn, name);
        return true;
    }

    public void OnPress(string name, bool isPress)
    {
        if (onPress != null) onPress.call(Target, name, isPress);
    }

    public bool OnValueChange(Toggle toggle, string name, bool ret)
    {
        if (onValueChange != null) onValueChange.call(Target, toggle, name, ret);
        return true;
    }

    public void OnBind(string name, UnityEngine.Object o)
    {
        if (Target == null) return;
        Target[name] = o;
    }

    public override void SetRowNumber(int row, object data)
    {
        index = row;
        if (target != null)
        {
            target.invoke("SetRowNumber", target, row, data);
        }
    }
}
