/// <summary>
/// Lets Lua create empty UI.UIDialog.DialogInfo objects, reading no arguments, with no base type
/// registered.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_UIDialog_DialogInfo : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   UI.UIDialog.DialogInfo o=new UI.UIDialog.DialogInfo();
   // Success is true followed by the object; a throwing constructor instead raises its exception
   // as a Lua error.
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
  getTypeTable(l,"UI.UIDialog.DialogInfo");
  createTypeMetatable(l,constructor, typeof(UI.UIDialog.DialogInfo));
 }
}
