/// <summary>
/// Exposes LuaTableDataSource to Lua as a MonoBehaviour subtype, registering no constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_LuaTableDataSource : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"LuaTableDataSource");
  createTypeMetatable(l,null, typeof(LuaTableDataSource),typeof(UnityEngine.MonoBehaviour));
 }
}
