/// <summary>
/// Exposes TinyJSON.Node.IntNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_IntNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.IntNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.IntNode),typeof(TinyJSON.Node));
 }
}
