/// <summary>
/// Exposes FrameAnimationUgui to Lua as a MonoBehaviour subtype, registering no constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_FrameAnimationUgui : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"FrameAnimationUgui");
  createTypeMetatable(l,null, typeof(FrameAnimationUgui),typeof(UnityEngine.MonoBehaviour));
 }
}
