using System;
using SLua;
using UnityEngine.Scripting;
using UI;
/// <summary>
/// Scripts compare against these integers, the UIType values.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute()]
public class Lua_UIType : LuaObject {
	public Lua_UIType() {}

    /// <summary>
    /// Fills the UIType table with fixed values, then pops the table so the Lua stack is left as it
    /// was.
    /// </summary>
    static public void reg(IntPtr l) {
		getEnumTable(l, "UIType");
		addMember(l,(int)UIType.Normal,"Normal");
		addMember(l,(int)UIType.Fixed,"Fixed");
		addMember(l,(int)UIType.PopUp,"PopUp");
		addMember(l,(int)UIType.None,"None");
		LuaDLL.lua_pop(l, 1);
	}
}
