/// <summary>
/// Exposes four DG.Tweening.RotateMode values to Lua as names mapped to their integer values.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_RotateMode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"DG.Tweening.RotateMode");
  addMember(l,(int)DG.Tweening.RotateMode.Fast,"Fast");
  addMember(l,(int)DG.Tweening.RotateMode.FastBeyond360,"FastBeyond360");
  addMember(l,(int)DG.Tweening.RotateMode.WorldAxisAdd,"WorldAxisAdd");
  addMember(l,(int)DG.Tweening.RotateMode.LocalAxisAdd,"LocalAxisAdd");
  // Pops the table that getEnumTable pushed.
  SLua.LuaDLL.lua_pop(l,1);
 }
}
