/// <summary>
/// Registers the DOTween class for Lua, with no base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_DOTween : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DG.Tweening.DOTween");
  createTypeMetatable(l,null, typeof(DG.Tweening.DOTween));
 }
}
