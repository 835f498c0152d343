/// <summary>
/// Exposes UIRectContent to Lua as a MonoBehaviour subtype, registering no constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UIRectContent : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UIRectContent");
  createTypeMetatable(l,null, typeof(UIRectContent),typeof(UnityEngine.MonoBehaviour));
 }
}
