/// <summary>
/// Exposes System.IO.Path to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_System_IO_Path : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"System.IO.Path");
  createTypeMetatable(l,null, typeof(System.IO.Path));
 }
}
