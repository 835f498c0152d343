/// <summary>
/// Gives Lua a constructor for empty List&lt;int&gt; objects under the flattened name List_1_int,
/// reading no arguments; success comes back as true and then the list.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_System_Collections_Generic_List_1_int : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   System.Collections.Generic.List<System.Int32> o=new System.Collections.Generic.List<System.Int32>();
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
  getTypeTable(l,"System.Collections.Generic.List_1_int");
  createTypeMetatable(l,constructor, typeof(System.Collections.Generic.List<System.Int32>));
 }
}
