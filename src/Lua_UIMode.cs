/// <summary>
/// Publishes UIMode to Lua as integers named DoNothing and HideOther, then pops that table off the
/// stack.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UIMode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"UIMode");
  addMember(l,(int)UIMode.DoNothing,"DoNothing");
  addMember(l,(int)UIMode.HideOther,"HideOther");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
