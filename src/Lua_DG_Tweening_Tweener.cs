/// <summary>
/// Registers Tweener for Lua with Tween as its base type; Lua cannot construct it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_Tweener : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DG.Tweening.Tweener");
  createTypeMetatable(l,null, typeof(DG.Tweening.Tweener),typeof(DG.Tweening.Tween));
 }
}
