/// <summary>
/// Exposes FacebookHelper to Lua by name, with no constructor and no base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_FacebookHelper : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"FacebookHelper");
  createTypeMetatable(l,null, typeof(FacebookHelper));
 }
}
