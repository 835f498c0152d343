/// <summary>
/// Exposes Kakera.Unimgpicker to Lua as a MonoBehaviour subtype, registering no constructor for it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Kakera_Unimgpicker : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Kakera.Unimgpicker");
  createTypeMetatable(l,null, typeof(Kakera.Unimgpicker),typeof(UnityEngine.MonoBehaviour));
 }
}
