/// <summary>
/// Exposes six DG.Tweening.ScrambleMode values to Lua as names mapped to integers, so Lua reads
/// them as numbers.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DG_Tweening_ScrambleMode : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  // Each addMember goes into the table this pushes; the final lua_pop removes it.
  getEnumTable(l,"DG.Tweening.ScrambleMode");
  addMember(l,(int)DG.Tweening.ScrambleMode.None,"None");
  addMember(l,(int)DG.Tweening.ScrambleMode.All,"All");
  addMember(l,(int)DG.Tweening.ScrambleMode.Uppercase,"Uppercase");
  addMember(l,(int)DG.Tweening.ScrambleMode.Lowercase,"Lowercase");
  addMember(l,(int)DG.Tweening.ScrambleMode.Numerals,"Numerals");
  addMember(l,(int)DG.Tweening.ScrambleMode.Custom,"Custom");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
