/// <summary>
/// Registers DOTween's ABSAnimationComponent for Lua, based on MonoBehaviour, with no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_Core_ABSAnimationComponent : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DG.Tweening.Core.ABSAnimationComponent");
  createTypeMetatable(l,null, typeof(DG.Tweening.Core.ABSAnimationComponent),typeof(UnityEngine.MonoBehaviour));
 }
}
