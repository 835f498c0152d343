/// <summary>
/// Exposes LocalizationMgr to Lua by name, with no constructor and no base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_LocalizationMgr : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"LocalizationMgr");
  createTypeMetatable(l,null, typeof(LocalizationMgr));
 }
}
