/// <summary>
/// Exposes UI.ListView.TableView to Lua as a MonoBehaviour subtype, registering no constructor for
/// it.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_UI_ListView_TableView : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"UI.ListView.TableView");
  createTypeMetatable(l,null, typeof(UI.ListView.TableView),typeof(UnityEngine.MonoBehaviour));
 }
}
