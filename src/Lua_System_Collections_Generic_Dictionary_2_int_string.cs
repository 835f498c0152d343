/// <summary>
/// Gives Lua a constructor for empty Dictionary&lt;int, string&gt; objects, registered under a
/// flattened name where the arity and type arguments follow the type name, as
/// Dictionary_2_int_string; any arguments passed are not read.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_System_Collections_Generic_Dictionary_2_int_string : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   System.Collections.Generic.Dictionary<System.Int32,System.String> o=new System.Collections.Generic.Dictionary<System.Int32,System.String>();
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
  getTypeTable(l,"System.Collections.Generic.Dictionary_2_int_string");
  createTypeMetatable(l,constructor, typeof(System.Collections.Generic.Dictionary<System.Int32,System.String>));
 }
}
