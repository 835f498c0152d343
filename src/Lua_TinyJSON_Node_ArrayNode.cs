/// <summary>
/// Exposes TinyJSON.Node.ArrayNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_ArrayNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.ArrayNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.ArrayNode),typeof(TinyJSON.Node));
 }
}
