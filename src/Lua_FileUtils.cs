/// <summary>
/// Exposes FileUtils to Lua by name, with no constructor and no base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_FileUtils : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"FileUtils");
  createTypeMetatable(l,null, typeof(FileUtils));
 }
}
