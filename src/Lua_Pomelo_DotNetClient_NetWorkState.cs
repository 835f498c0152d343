/// <summary>
/// Publishes the six NetWorkState members to Lua as an enum table that maps each name to its
/// integer value.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Pomelo_DotNetClient_NetWorkState : SLua.LuaObject {
 static public void reg(System.IntPtr l) {
  SLua.LuaObject.getEnumTable(l,"Pomelo.DotNetClient.NetWorkState");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.CLOSED,"CLOSED");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.CONNECTING,"CONNECTING");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.CONNECTED,"CONNECTED");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.DISCONNECTED,"DISCONNECTED");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.TIMEOUT,"TIMEOUT");
  SLua.LuaObject.addMember(l,(int)Pomelo.DotNetClient.NetWorkState.ERROR,"ERROR");
  // No metatable is created for an enum table, so the table that getEnumTable left on the stack is
  // popped here to keep the stack balanced.
  SLua.LuaDLL.lua_pop(l, 1);
 }
}
