/// <summary>
/// Publishes UICollider to Lua as integers named None and Normal, then pops that table off the
/// stack.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UICollider : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"UICollider");
  addMember(l,(int)UICollider.None,"None");
  addMember(l,(int)UICollider.Normal,"Normal");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
