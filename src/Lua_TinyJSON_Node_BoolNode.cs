/// <summary>
/// Exposes TinyJSON.Node.BoolNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_BoolNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.BoolNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.BoolNode),typeof(TinyJSON.Node));
 }
}
