/// <summary>
/// Lets Lua build System.DateTime values with the overload chosen by argument count: none for the
/// zero-tick default, year-month-day, or those plus hour, minute and second.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_System_DateTime : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   // Slot 1 precedes the arguments, so counts of 1, 4 and 7 mean zero, three and six arguments; a
   // count of 2, for one, fails with "New object failed."
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==1){
    System.DateTime o=new System.DateTime();
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   else if(argc==4){
    System.Int32 a1;
    checkType(l,2,out a1);
    System.Int32 a2;
    checkType(l,3,out a2);
    System.Int32 a3;
    checkType(l,4,out a3);
    // Out-of-range parts, such as a month of 13, throw ArgumentOutOfRangeException, which the
    // catch below hands to error.
    System.DateTime o=new System.DateTime(a1,a2,a3);
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   else if(argc==7){
    System.Int32 a1;
    checkType(l,2,out a1);
    System.Int32 a2;
    checkType(l,3,out a2);
    System.Int32 a3;
    checkType(l,4,out a3);
    System.Int32 a4;
    checkType(l,5,out a4);
    System.Int32 a5;
    checkType(l,6,out a5);
    System.Int32 a6;
    checkType(l,7,out a6);
    System.DateTime o=new System.DateTime(a1,a2,a3,a4,a5,a6);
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
  getTypeTable(l,"System.DateTime");
  createTypeMetatable(l,constructor, typeof(System.DateTime));
 }
}
