/// <summary>
/// Exposes TinyJSON.Node.UIntNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_UIntNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.UIntNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.UIntNode),typeof(TinyJSON.Node));
 }
}
