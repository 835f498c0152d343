/// <summary>
/// Exposes the static members of Native.SdkMgr to Lua scripts through SLua. Each wrapper reads its
/// arguments off the Lua stack by position, calls the matching static method, and pushes the
/// results back. Every wrapper uses the same return convention: it pushes a leading true, then any
/// return value, and returns the count of pushed values. An exception anywhere is turned into a Lua
/// error by error(l,e). reg builds the type table in a fixed order: it opens the table, adds each
/// wrapper and the statusBarState setter, then creates the metatable with constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Native_SdkMgr : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  // Creating the object from Lua yields two values, true and then the new SdkMgr, so the wrapper
  // returns 2.
  try {
   Native.SdkMgr o=new Native.SdkMgr();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   // Any exception from construction or from reading the stack becomes a Lua error instead of
   // escaping into the native caller; the same catch closes every wrapper below.
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int BuglyInit_s(System.IntPtr l) {
  // Static wrappers read arguments from slot 1 because no self occupies the first slot; here two
  // strings are read in order and passed straight to BuglyInit.
  try {
   System.String a1;
   // Slots are read by fixed position, so the Lua caller must pass arguments in the same order as
   // the C# parameters.
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   Native.SdkMgr.BuglyInit(a1,a2);
   // Methods with no result push only the true flag and return 1.
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int UmengInit_s(System.IntPtr l) {
  // Same two-string shape as BuglyInit_s, forwarded to UmengInit.
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   Native.SdkMgr.UmengInit(a1,a2);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int AppStoreInit_s(System.IntPtr l) {
  try {
   // No slots are read, so any arguments the Lua caller passes are ignored.
   Native.SdkMgr.AppStoreInit();
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int Init_s(System.IntPtr l) {
  try {
   Native.SdkMgr.Init();
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int WeChatInit_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   Native.SdkMgr.WeChatInit(a1,a2);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int isWeChatInstalled_s(System.IntPtr l) {
  try {
   System.Boolean o;
   // The bool result is pushed after the true flag, so Lua receives it as the second value and the
   // wrapper returns 2.
   o=Native.SdkMgr.isWeChatInstalled();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int getShemesArgs_s(System.IntPtr l) {
  try {
   System.String o;
   // As in isWeChatInstalled_s, the string result follows the success flag.
   o=Native.SdkMgr.getShemesArgs();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int WeChatLogin_s(System.IntPtr l) {
  try {
   System.Action<System.String> a1;
   // checkDelegate converts the Lua value in slot 1 into an Action<string>. The wrapper itself
   // returns only the true flag, so any login result can reach Lua only through that converted
   // delegate.
   SLua.LuaObject.checkDelegate<System.Action<System.String>>(l,1,out a1);
   Native.SdkMgr.WeChatLogin(a1);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int FacebookLogin_s(System.IntPtr l) {
  try {
   System.Action<System.String> a1;
   SLua.LuaObject.checkDelegate<System.Action<System.String>>(l,1,out a1);
   Native.SdkMgr.FacebookLogin(a1);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int FacebookLogOut_s(System.IntPtr l) {
  try {
   Native.SdkMgr.FacebookLogOut();
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int FacebookShare_s(System.IntPtr l) {
  // Five positional arguments are read: four strings in slots 1 to 4, then a bool callback in slot
  // 5. Reordering them on the Lua side shifts every slot.
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   System.String a3;
   SLua.LuaObject.checkType(l,3,out a3);
   System.String a4;
   SLua.LuaObject.checkType(l,4,out a4);
   System.Action<System.Boolean> a5;
   SLua.LuaObject.checkDelegate<System.Action<System.Boolean>>(l,5,out a5);
   Native.SdkMgr.FacebookShare(a1,a2,a3,a4,a5);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int WeChatShareText_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   Native.WechatShareType a2;
   // checkEnum reads slot 2 as a Native.WechatShareType, which Lua passes as a number.
   SLua.LuaObject.checkEnum(l,2,out a2);
   System.Action<System.Int32> a3;
   // The int callback in slot 3 is the only path back to Lua for the outcome of the share.
   SLua.LuaObject.checkDelegate<System.Action<System.Int32>>(l,3,out a3);
   Native.SdkMgr.WeChatShareText(a1,a2,a3);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int WeChatShareImage_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   Native.WechatShareType a3;
   // Same layout as WeChatShareText_s shifted by one: two strings, then the share type in slot 3
   // and the callback in slot 4.
   SLua.LuaObject.checkEnum(l,3,out a3);
   System.Action<System.Int32> a4;
   SLua.LuaObject.checkDelegate<System.Action<System.Int32>>(l,4,out a4);
   Native.SdkMgr.WeChatShareImage(a1,a2,a3,a4);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int WeChatShareWepPage_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String a2;
   SLua.LuaObject.checkType(l,2,out a2);
   System.String a3;
   SLua.LuaObject.checkType(l,3,out a3);
   System.String a4;
   SLua.LuaObject.checkType(l,4,out a4);
   Native.WechatShareType a5;
   SLua.LuaObject.checkEnum(l,5,out a5);
   System.Action<System.Int32> a6;
   // Six arguments: four strings, the share type in slot 5 and the int callback in slot 6.
   SLua.LuaObject.checkDelegate<System.Action<System.Int32>>(l,6,out a6);
   Native.SdkMgr.WeChatShareWepPage(a1,a2,a3,a4,a5,a6);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int GamePay_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   Native.GamePayType a2;
   // The pay type is an enum read from slot 2, and the int callback in slot 3 is how GamePay can
   // report back to Lua.
   SLua.LuaObject.checkEnum(l,2,out a2);
   System.Action<System.Int32> a3;
   SLua.LuaObject.checkDelegate<System.Action<System.Int32>>(l,3,out a3);
   Native.SdkMgr.GamePay(a1,a2,a3);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int CopyToClipboard_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   Native.SdkMgr.CopyToClipboard(a1);
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int GetTeleSignalStrength_s(System.IntPtr l) {
  try {
   System.Int32 o;
   // The int result reaches Lua as the second value.
   o=Native.SdkMgr.GetTeleSignalStrength();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int CheckSIM_s(System.IntPtr l) {
  try {
   System.String o;
   o=Native.SdkMgr.CheckSIM();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int GetWIFISignalStrength_s(System.IntPtr l) {
  try {
   System.Int32 a1;
   // Unlike GetTeleSignalStrength_s, this query takes an int from slot 1 and forwards it to
   // GetWIFISignalStrength.
   SLua.LuaObject.checkType(l,1,out a1);
   System.Int32 o;
   o=Native.SdkMgr.GetWIFISignalStrength(a1);
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int BatteryLevel_s(System.IntPtr l) {
  try {
   System.Single o;
   // The float result reaches Lua as a number after the flag.
   o=Native.SdkMgr.BatteryLevel();
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int getIpv6_s(System.IntPtr l) {
  try {
   System.String a1;
   SLua.LuaObject.checkType(l,1,out a1);
   System.String o;
   // Takes one string from slot 1 and returns the string result of getIpv6 after the flag.
   o=Native.SdkMgr.getIpv6(a1);
   SLua.LuaObject.pushValue(l,true);
   SLua.LuaObject.pushValue(l,o);
   return 2;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int set_statusBarState(System.IntPtr l) {
  try {
   System.Boolean v;
   // Property setters read the new value from slot 2 because slot 1 holds the table the assignment
   // targets. The static field is assigned and only true is returned.
   SLua.LuaObject.checkType(l,2,out v);
   Native.SdkMgr.statusBarState=v;
   SLua.LuaObject.pushValue(l,true);
   return 1;
  }
  catch(System.Exception e) {
   return SLua.LuaObject.error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  // getTypeTable opens the table named Native.SdkMgr that each addMember below fills, and
  // createTypeMetatable at the end completes it, so members must be added between those two calls.
  SLua.LuaObject.getTypeTable(l,"Native.SdkMgr");
  SLua.LuaObject.addMember(l,BuglyInit_s);
  SLua.LuaObject.addMember(l,UmengInit_s);
  SLua.LuaObject.addMember(l,AppStoreInit_s);
  SLua.LuaObject.addMember(l,Init_s);
  SLua.LuaObject.addMember(l,WeChatInit_s);
  SLua.LuaObject.addMember(l,isWeChatInstalled_s);
  SLua.LuaObject.addMember(l,getShemesArgs_s);
  SLua.LuaObject.addMember(l,WeChatLogin_s);
  SLua.LuaObject.addMember(l,FacebookLogin_s);
  SLua.LuaObject.addMember(l,FacebookLogOut_s);
  SLua.LuaObject.addMember(l,FacebookShare_s);
  SLua.LuaObject.addMember(l,WeChatShareText_s);
  SLua.LuaObject.addMember(l,WeChatShareImage_s);
  SLua.LuaObject.addMember(l,WeChatShareWepPage_s);
  SLua.LuaObject.addMember(l,GamePay_s);
  SLua.LuaObject.addMember(l,CopyToClipboard_s);
  SLua.LuaObject.addMember(l,GetTeleSignalStrength_s);
  SLua.LuaObject.addMember(l,CheckSIM_s);
  SLua.LuaObject.addMember(l,GetWIFISignalStrength_s);
  SLua.LuaObject.addMember(l,BatteryLevel_s);
  SLua.LuaObject.addMember(l,getIpv6_s);
  // statusBarState is write-only from Lua because its getter is null; false registers it as a
  // static member rather than an instance member.
  SLua.LuaObject.addMember(l,"statusBarState",null,set_statusBarState,false);
  // Passing constructor makes the type callable from Lua to build a new SdkMgr.
  SLua.LuaObject.createTypeMetatable(l,constructor, typeof(Native.SdkMgr));
 }
}
