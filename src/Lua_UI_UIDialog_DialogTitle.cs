/// <summary>
/// Publishes DialogTitle to Lua with the one name Tips, then pops that table off the stack.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UIDialog_DialogTitle : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"UI.UIDialog.DialogTitle");
  addMember(l,(int)UI.UIDialog.DialogTitle.Tips,"Tips");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
