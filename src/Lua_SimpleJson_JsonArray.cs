/// <summary>
/// Lets Lua create empty SimpleJson.JsonArray objects, reading no arguments, and ties the type's
/// metatable to that of List&lt;object&gt; as its base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_SimpleJson_JsonArray : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   SimpleJson.JsonArray o=new SimpleJson.JsonArray();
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
  getTypeTable(l,"SimpleJson.JsonArray");
  createTypeMetatable(l,constructor, typeof(SimpleJson.JsonArray),typeof(System.Collections.Generic.List<System.Object>));
 }
}
