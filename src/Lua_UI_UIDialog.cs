/// <summary>
/// Lets Lua create UI.UIDialog pages, reading no arguments, registered on top of the
/// Client.UIFramework.UI.Page metatable.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UIDialog : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   UI.UIDialog o=new UI.UIDialog();
   // Two results: true marking success, then the new page.
   pushValue(l,true);
   pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UI.UIDialog");
  createTypeMetatable(l,constructor, typeof(UI.UIDialog),typeof(Client.UIFramework.UI.Page));
 }
}
