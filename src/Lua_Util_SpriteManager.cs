/// <summary>
/// Exposes Util.SpriteManager to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_SpriteManager : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.SpriteManager");
  createTypeMetatable(l,null, typeof(Util.SpriteManager));
 }
}
