/// <summary>
/// Lets Lua create UI.UILoadGame pages, reading no arguments, registered on top of the
/// Client.UIFramework.UI.Page metatable.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UILoadGame : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   UI.UILoadGame o=new UI.UILoadGame();
   pushValue(l,true);
   // Two results: true marking success, then the new page.
   pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UI.UILoadGame");
  createTypeMetatable(l,constructor, typeof(UI.UILoadGame),typeof(Client.UIFramework.UI.Page));
 }
}
