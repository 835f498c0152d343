/// <summary>
/// Exposes Umeng.GA to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Umeng_GA : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Umeng.GA");
  createTypeMetatable(l,null, typeof(Umeng.GA));
 }
}
