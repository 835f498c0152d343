/// <summary>
/// Registers AppFacade for Lua with PureMVC's Facade as its base type; Lua cannot construct it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_AppFacade : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"AppFacade");
  createTypeMetatable(l,null, typeof(AppFacade),typeof(PureMVC.Patterns.Facade));
 }
}
