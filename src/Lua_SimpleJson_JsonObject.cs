/// <summary>
/// Lets Lua create empty SimpleJson.JsonObject objects, reading no arguments, and ties the type's
/// metatable to that of Dictionary&lt;string, object&gt; as its base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_SimpleJson_JsonObject : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   SimpleJson.JsonObject o=new SimpleJson.JsonObject();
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
  getTypeTable(l,"SimpleJson.JsonObject");
  createTypeMetatable(l,constructor, typeof(SimpleJson.JsonObject),typeof(System.Collections.Generic.Dictionary<System.String,System.Object>));
 }
}
