/// <summary>
/// Registers Tween for Lua as a root type with no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_Tween : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DG.Tweening.Tween");
  createTypeMetatable(l,null, typeof(DG.Tweening.Tween));
 }
}
