/// <summary>
/// Exposes TinyJSON.Node to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node");
  createTypeMetatable(l,null, typeof(TinyJSON.Node));
 }
}
