/// <summary>
/// Exposes Util.ResourceMgr to Lua through SLua. Each wrapper reads its arguments off the Lua
/// stack, calls the matching resource-manager member, and pushes a true status flag followed by any
/// result. It returns the number of values it pushed. Instance wrappers take the manager from stack
/// slot 1 and their arguments from slot 2 on, while Clear_s and get_Instance need no object. reg
/// must run to bind these wrappers into the type table before Lua can call them.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_ResourceMgr : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   Util.ResourceMgr o;
   o=new Util.ResourceMgr();
   // Returning 2 tells Lua that two values sit on the stack: the success flag, then the new
   // manager.
   pushValue(l,true);
   pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   // Any exception from the constructor or the pushes is caught here and handed to error, so it
   // does not unwind through the calling Lua code.
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int PreLoad(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   System.Action<int> a1;
   // The callback comes from slot 2, and every remaining argument from slot 3 onward is gathered
   // into the string array, so Lua can pass any number of names.
   checkDelegate(l,2,out a1);
   string[] a2;
   checkParams(l,3,out a2);
   self.PreLoad(a1,a2);
   pushValue(l,true);
   // Only the status flag is pushed because PreLoad has no result to return.
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int PreLoadGameOjbect(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   System.Action<int> a1;
   checkDelegate(l,2,out a1);
   string[] a2;
   checkParams(l,3,out a2);
   self.PreLoadGameOjbect(a1,a2);
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int LoadGameObject(System.IntPtr l) {
  try {
   // The stack size picks the overload. With 2 values (object plus path) it calls
   // LoadGameObject(path); with 3 it also reads a bool from slot 3.
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==2){
    Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
    string a1;
    checkType(l,2,out a1);
    UnityEngine.GameObject ret=self.LoadGameObject(a1);
    pushValue(l,true);
    pushValue(l,ret);
    return 2;
   }
   else if(argc==3){
    Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
    string a1;
    checkType(l,2,out a1);
    System.Boolean a2;
    checkType(l,3,out a2);
    UnityEngine.GameObject ret=self.LoadGameObject(a1,a2);
    pushValue(l,true);
    pushValue(l,ret);
    return 2;
   }
   // Any other count returns false plus a message instead of raising an error. For example,
   // calling with only the object (argc 1) ends up here.
   pushValue(l,false);
   SLua.LuaDLL.lua_pushstring(l,"No matched override function LoadGameObject to call");
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int LoadTexture(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   string a1;
   checkType(l,2,out a1);
   string a2;
   checkType(l,3,out a2);
   // Both strings are read in order from slots 2 and 3 and passed straight through.
   UnityEngine.Texture ret=self.LoadTexture(a1,a2);
   pushValue(l,true);
   pushValue(l,ret);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int CacheObject(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   string a1;
   checkType(l,2,out a1);
   UnityEngine.GameObject a2;
   // Slot 3 must convert to a GameObject before CacheObject is called.
   checkType(l,3,out a2);
   self.CacheObject(a1,a2);
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int RemoveCache(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   string a1;
   checkType(l,2,out a1);
   System.Boolean a2;
   checkType(l,3,out a2);
   self.RemoveCache(a1,a2);
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int LoadClip(System.IntPtr l) {
  try {
   Util.ResourceMgr self=(Util.ResourceMgr)checkSelf(l);
   string a1;
   checkType(l,2,out a1);
   UnityEngine.AudioClip ret=self.LoadClip(a1);
   pushValue(l,true);
   pushValue(l,ret);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int Clear_s(System.IntPtr l) {
  try {
   // As a static wrapper it reads no self, so Lua can call it on the type rather than on an
   // instance.
   Util.ResourceMgr.Clear();
   pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int get_Instance(System.IntPtr l) {
  try {
   pushValue(l,true);
   // Instance is read fresh on each access and pushed after the status flag.
   pushValue(l,(object)Util.ResourceMgr.Instance);
   return 2;
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.ResourceMgr");
  addMember(l,PreLoad);
  addMember(l,PreLoadGameOjbect);
  addMember(l,LoadGameObject);
  addMember(l,LoadTexture);
  addMember(l,CacheObject);
  addMember(l,RemoveCache);
  addMember(l,LoadClip);
  addMember(l,Clear_s);
  // Instance is registered as a property with a getter and a null setter, so Lua can read it but
  // has no setter to call.
  addMember(l,"Instance",get_Instance,null,false);
  // The constructor wrapper is attached to the type's metatable, so calling the type from Lua
  // yields a new ResourceMgr.
  createTypeMetatable(l,constructor, typeof(Util.ResourceMgr));
 }
}
