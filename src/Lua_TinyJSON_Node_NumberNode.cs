/// <summary>
/// Exposes TinyJSON.Node.NumberNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_NumberNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.NumberNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.NumberNode),typeof(TinyJSON.Node));
 }
}
