/// <summary>
/// Registers DataCollect for Lua with no base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_DataCollect : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"DataCollect");
  createTypeMetatable(l,null, typeof(DataCollect));
 }
}
