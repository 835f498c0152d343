/// <summary>
/// Exposes the nested LuaMgr.LuaHelper type to Lua by name, with no constructor or base.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_LuaMgr_LuaHelper : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"LuaMgr.LuaHelper");
  createTypeMetatable(l,null, typeof(LuaMgr.LuaHelper));
 }
}
