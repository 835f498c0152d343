/// <summary>
/// Binds three NetImage instance properties to Lua: savePath can be read and written, Url can only
/// be written, and texture can only be read. Each accessor resolves the target component with
/// checkSelf and follows the same true-flag return convention, and reg records MonoBehaviour as the
/// parent type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_NetImage : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int get_savePath(System.IntPtr l) {
  try {
   // checkSelf takes the instance from slot 1; if that object is not a NetImage, the cast throws
   // and error(l,e) reports it.
   NetImage self=(NetImage)checkSelf(l);
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,self.savePath);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int set_savePath(System.IntPtr l) {
  try {
   NetImage self=(NetImage)checkSelf(l);
   System.String v;
   // The new value is in slot 2, after the instance in slot 1.
   SLua.LuaObject.checkType(l,2,out v);
   self.savePath=v;
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int set_Url(System.IntPtr l) {
  try {
   NetImage self=(NetImage)checkSelf(l);
   System.String v;
   SLua.LuaObject.checkType(l,2,out v);
   self.Url=v;
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int get_texture(System.IntPtr l) {
  try {
   NetImage self=(NetImage)checkSelf(l);
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,self.texture);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  SLua.LuaObject.getTypeTable(l,"NetImage");
  SLua.LuaObject.addMember(l,"savePath",get_savePath,set_savePath,true);
  // Url is registered with a null getter, so this binding offers no way to read it; true marks it
  // as an instance member.
  SLua.LuaObject.addMember(l,"Url",null,set_Url,true);
  SLua.LuaObject.addMember(l,"texture",get_texture,null,true);
  // No constructor is passed, so Lua cannot create a NetImage through this table, and
  // MonoBehaviour is given as the parent type.
  SLua.LuaObject.createTypeMetatable(l,null, typeof(NetImage),typeof(UnityEngine.MonoBehaviour));
 }
}
