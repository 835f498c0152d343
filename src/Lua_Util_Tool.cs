/// <summary>
/// Exposes Util.Tool to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_Tool : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.Tool");
  createTypeMetatable(l,null, typeof(Util.Tool));
 }
}
