/// <summary>
/// Exposes UnityEngine.UI.Extensions.UIFlippable to Lua as a MonoBehaviour subtype, registering no
/// constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UnityEngine_UI_Extensions_UIFlippable : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UnityEngine.UI.Extensions.UIFlippable");
  createTypeMetatable(l,null, typeof(UnityEngine.UI.Extensions.UIFlippable),typeof(UnityEngine.MonoBehaviour));
 }
}
