/// <summary>
/// Exposes UniWebView to Lua as a MonoBehaviour subtype, registering no constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UniWebView : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UniWebView");
  createTypeMetatable(l,null, typeof(UniWebView),typeof(UnityEngine.MonoBehaviour));
 }
}
