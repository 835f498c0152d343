/// <summary>
/// Registers LuaPage for Lua with Page as its base type, and a constructor that takes a name, a Lua
/// table and the three UI enums.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Client_UIFramework_UI_LuaPage : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   int argc=SLua.LuaDLL.lua_gettop(l);
   // Slot 1 holds the type table being called, so six slots means five arguments.
   if(argc==6){
    System.String a1;
    checkType(l,2,out a1);
    SLua.LuaTable a2;
    checkType(l,3,out a2);
    UIType a3;
    checkEnum(l,4,out a3);
    UIMode a4;
    checkEnum(l,5,out a4);
    UICollider a5;
    checkEnum(l,6,out a5);
    Client.UIFramework.UI.LuaPage o=new Client.UIFramework.UI.LuaPage(a1,a2,a3,a4,a5);
    // Lua gets a success flag first, then the new page.
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   return error(l,"New object failed.");
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Client.UIFramework.UI.LuaPage");
  createTypeMetatable(l,constructor, typeof(Client.UIFramework.UI.LuaPage),typeof(Client.UIFramework.UI.Page));
 }
}
