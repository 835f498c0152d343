/// <summary>
/// Registers Data.Table for Lua with no base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Data_Table : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Data.Table");
  createTypeMetatable(l,null, typeof(Data.Table));
 }
}
