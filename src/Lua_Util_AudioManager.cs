/// <summary>
/// Exposes Util.AudioManager to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_AudioManager : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.AudioManager");
  createTypeMetatable(l,null, typeof(Util.AudioManager));
 }
}
