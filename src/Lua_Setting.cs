/// <summary>
/// Exposes Setting to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Setting : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Setting");
  createTypeMetatable(l,null, typeof(Setting));
 }
}
