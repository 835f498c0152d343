/// <summary>
/// Exposes the timer API of Util.SimpleTimer to Lua through SLua. Every wrapper except constructor
/// is static, so its arguments start at stack slot 1. Each pushes true plus any result, and any
/// exception it catches becomes a Lua error. reg binds these wrappers and the constructor to the
/// type table.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_SimpleTimer : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   Util.SimpleTimer o;
   o=new Util.SimpleTimer();
   pushValue(l,true);
   pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int add_s(System.IntPtr l) {
  try {
   // The argument count picks the overload. With 2 values it reads an int and an Action<int>; with
   // 3 it reads two ints and a Func<int,bool>. In both cases the int that add returns is pushed
   // after the flag.
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==2){
    System.Int32 a1;
    checkType(l,1,out a1);
    System.Action<System.Int32> a2;
    checkDelegate(l,2,out a2);
    System.Int32 ret=Util.SimpleTimer.add(a1,a2);
    pushValue(l,true);
    pushValue(l,ret);
    return 2;
   }
   else if(argc==3){
    System.Int32 a1;
    checkType(l,1,out a1);
    System.Int32 a2;
    checkType(l,2,out a2);
    System.Func<System.Int32,System.Boolean> a3;
    checkDelegate(l,3,out a3);
    System.Int32 ret=Util.SimpleTimer.add(a1,a2,a3);
    pushValue(l,true);
    pushValue(l,ret);
    return 2;
   }
   // Other counts, such as 1 or 4, push false and a message rather than raising an error.
   pushValue(l,false);
   SLua.LuaDLL.lua_pushstring(l,"No matched override function add to call");
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int del_s(System.IntPtr l) {
  try {
   System.Int32 a1;
   // The integer is read from slot 1 because no object comes before it on the stack.
   checkType(l,1,out a1);
   Util.SimpleTimer.del(a1);
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int clear_s(System.IntPtr l) {
  try {
   Util.SimpleTimer.clear();
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.SimpleTimer");
  addMember(l,add_s);
  addMember(l,del_s);
  addMember(l,clear_s);
  createTypeMetatable(l,constructor, typeof(Util.SimpleTimer));
 }
}
