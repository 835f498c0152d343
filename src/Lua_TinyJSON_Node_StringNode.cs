/// <summary>
/// Exposes TinyJSON.Node.StringNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_StringNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.StringNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.StringNode),typeof(TinyJSON.Node));
 }
}
