/// <summary>
/// Exposes eleven DG.Tweening.Ease values to Lua as a table of names mapped to integers.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_Ease : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  // Leaves the enum table on the stack for the addMember calls that follow.
  getEnumTable(l,"DG.Tweening.Ease");
  addMember(l,(int)DG.Tweening.Ease.Unset,"Unset");
  addMember(l,(int)DG.Tweening.Ease.Linear,"Linear");
  addMember(l,(int)DG.Tweening.Ease.InSine,"InSine");
  addMember(l,(int)DG.Tweening.Ease.OutSine,"OutSine");
  addMember(l,(int)DG.Tweening.Ease.InOutSine,"InOutSine");
  addMember(l,(int)DG.Tweening.Ease.InQuad,"InQuad");
  addMember(l,(int)DG.Tweening.Ease.OutQuad,"OutQuad");
  addMember(l,(int)DG.Tweening.Ease.InOutQuad,"InOutQuad");
  addMember(l,(int)DG.Tweening.Ease.InCubic,"InCubic");
  addMember(l,(int)DG.Tweening.Ease.OutCubic,"OutCubic");
  addMember(l,(int)DG.Tweening.Ease.InOutCubic,"InOutCubic");
  // Pops the enum table, so the stack is as it was on entry.
  SLua.LuaDLL.lua_pop(l,1);
 }
}
