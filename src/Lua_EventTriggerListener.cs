/// <summary>
/// Exposes EventTriggerListener to Lua on top of the EventTrigger metatable, registering no
/// constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_EventTriggerListener : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"EventTriggerListener");
  createTypeMetatable(l,null, typeof(EventTriggerListener),typeof(UnityEngine.EventSystems.EventTrigger));
 }
}
