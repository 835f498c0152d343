/// <summary>
/// Registers Page for Lua with no base type; Lua cannot construct a plain Page.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Client_UIFramework_UI_Page : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Client.UIFramework.UI.Page");
  createTypeMetatable(l,null, typeof(Client.UIFramework.UI.Page));
 }
}
