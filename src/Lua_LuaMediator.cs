/// <summary>
/// Lets Lua build LuaMediator objects, registered as PureMVC Mediator subtypes, from a string, any
/// object and a Lua table.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_LuaMediator : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   // Arguments begin at stack slot 2, so exactly three Lua arguments give a count of 4; any other
   // count answers "New object failed."
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==4){
    System.String a1;
    checkType(l,2,out a1);
    System.Object a2;
    checkType<System.Object>(l,3,out a2);
    SLua.LuaTable a3;
    checkType(l,4,out a3);
    LuaMediator o=new LuaMediator(a1,a2,a3);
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
  getTypeTable(l,"LuaMediator");
  createTypeMetatable(l,constructor, typeof(LuaMediator),typeof(PureMVC.Patterns.Mediator));
 }
}
