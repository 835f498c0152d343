/// <summary>
/// Registers Binding for Lua with MonoBehaviour as its base type; Lua cannot construct it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Binding : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Binding");
  createTypeMetatable(l,null, typeof(Binding),typeof(UnityEngine.MonoBehaviour));
 }
}
