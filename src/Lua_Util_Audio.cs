/// <summary>
/// Exposes Util.Audio to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_Audio : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.Audio");
  createTypeMetatable(l,null, typeof(Util.Audio));
 }
}
