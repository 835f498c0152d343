/// <summary>
/// Exposes TinyJSON.Node.TableNode to Lua on top of the TinyJSON.Node metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_TinyJSON_Node_TableNode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"TinyJSON.Node.TableNode");
  createTypeMetatable(l,null, typeof(TinyJSON.Node.TableNode),typeof(TinyJSON.Node));
 }
}
