/// <summary>
/// Exposes TinyJSON.Node.EmptyNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_EmptyNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.EmptyNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.EmptyNode),typeof(TinyJSON.Node));
 }
}
