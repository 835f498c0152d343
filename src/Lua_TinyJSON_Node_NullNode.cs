/// <summary>
/// Exposes TinyJSON.Node.NullNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_NullNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.NullNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.NullNode),typeof(TinyJSON.Node));
 }
}
