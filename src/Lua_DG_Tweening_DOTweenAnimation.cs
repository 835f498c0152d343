/// <summary>
/// Registers DOTweenAnimation for Lua with ABSAnimationComponent as its base type; Lua cannot
/// construct it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_DOTweenAnimation : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DG.Tweening.DOTweenAnimation");
  createTypeMetatable(l,null, typeof(DG.Tweening.DOTweenAnimation),typeof(DG.Tweening.Core.ABSAnimationComponent));
 }
}
