/// <summary>
/// Lets Lua build Mvc.View.ClientMediator objects, registered as PureMVC Mediator subtypes, from a
/// string and any object.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Mvc_View_ClientMediator : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   // Arguments begin at stack slot 2, so two Lua arguments give a count of 3; other counts answer
   // "New object failed." and exceptions from the constructor go back through error.
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==3){
    System.String a1;
    checkType(l,2,out a1);
    System.Object a2;
    checkType<System.Object>(l,3,out a2);
    Mvc.View.ClientMediator o=new Mvc.View.ClientMediator(a1,a2);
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
  getTypeTable(l,"Mvc.View.ClientMediator");
  createTypeMetatable(l,constructor, typeof(Mvc.View.ClientMediator),typeof(PureMVC.Patterns.Mediator));
 }
}
