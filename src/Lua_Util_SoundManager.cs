/// <summary>
/// Exposes Util.SoundManager to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_SoundManager : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.SoundManager");
  createTypeMetatable(l,null, typeof(Util.SoundManager));
 }
}
