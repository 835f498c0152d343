/// <summary>
/// Exposes Util.AssetBundleMgr to Lua by name, with no constructor or base type.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Util_AssetBundleMgr : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Util.AssetBundleMgr");
  createTypeMetatable(l,null, typeof(Util.AssetBundleMgr));
 }
}
