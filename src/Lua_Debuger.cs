/// <summary>
/// Registers Debuger for Lua with no base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Debuger : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Debuger");
  createTypeMetatable(l,null, typeof(Debuger));
 }
}
