/// <summary>
/// Registers Data.TableReader for Lua with no base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Data_TableReader : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Data.TableReader");
  createTypeMetatable(l,null, typeof(Data.TableReader));
 }
}
