/// <summary>
/// Exposes the SimpleJson.SimpleJson type to Lua by name, with no constructor or base.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_SimpleJson_SimpleJson : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"SimpleJson.SimpleJson");
  createTypeMetatable(l,null, typeof(SimpleJson.SimpleJson));
 }
}
