/// <summary>
/// Lets Lua create LuaCommand objects, registered as PureMVC SimpleCommand subtypes; the
/// constructor reads no arguments.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_LuaCommand : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   LuaCommand o=new LuaCommand();
   // Two results: true marking success, then the new object.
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
  getTypeTable(l,"LuaCommand");
  createTypeMetatable(l,constructor, typeof(LuaCommand),typeof(PureMVC.Patterns.SimpleCommand));
 }
}
