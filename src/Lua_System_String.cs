/// <summary>
/// Exposes System.String to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_System_String : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"System.String");
  createTypeMetatable(l,null, typeof(System.String));
 }
}
