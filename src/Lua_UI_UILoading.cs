/// <summary>
/// Lets Lua create UI.UILoading pages, reading no arguments, registered on top of the
/// Client.UIFramework.UI.Page metatable.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UILoading : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   UI.UILoading o=new UI.UILoading();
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
  getTypeTable(l,"UI.UILoading");
  createTypeMetatable(l,constructor, typeof(UI.UILoading),typeof(Client.UIFramework.UI.Page));
 }
}
