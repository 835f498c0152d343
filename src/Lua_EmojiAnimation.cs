/// <summary>
/// Exposes EmojiAnimation to Lua as a subtype of the UI Image type, registering no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_EmojiAnimation : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"EmojiAnimation");
  createTypeMetatable(l,null, typeof(EmojiAnimation),typeof(UnityEngine.UI.Image));
 }
}
