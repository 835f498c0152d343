/// <summary>
/// Publishes DialogType to Lua as integers named NoButton, OneButton and TwoButton, then pops the
/// table that getEnumTable left on the stack.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UIDialog_DialogType : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"UI.UIDialog.DialogType");
  addMember(l,(int)UI.UIDialog.DialogType.NoButton,"NoButton");
  addMember(l,(int)UI.UIDialog.DialogType.OneButton,"OneButton");
  addMember(l,(int)UI.UIDialog.DialogType.TwoButton,"TwoButton");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
