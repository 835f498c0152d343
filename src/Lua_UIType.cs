using System;
using SLua;
using UnityEngine.Scripting;
using UI;
/// <summary>
/// Numbers given to addMember must match the UIType values, because scripts compare against these
/// integers.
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
		addMember(l,0,"Normal");
		addMember(l,1,"Fixed");
		addMember(l,2,"PopUp");
		addMember(l,3,"None");
		LuaDLL.lua_pop(l, 1);
	}
}
