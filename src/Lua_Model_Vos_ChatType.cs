/// <summary>
/// Publishes ChatType to Lua as a table of named integers, Text as 0 through World as 5, then pops
/// that table off the stack.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Model_Vos_ChatType : SLua.LuaObject {
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getEnumTable(l,"Model.Vos.ChatType");
  addMember(l,(int)Model.Vos.ChatType.Text,"Text");
  addMember(l,(int)Model.Vos.ChatType.Emoji,"Emoji");
  addMember(l,(int)Model.Vos.ChatType.Voice,"Voice");
  addMember(l,(int)Model.Vos.ChatType.TextVoice,"TextVoice");
  addMember(l,(int)Model.Vos.ChatType.Interaction,"Interaction");
  addMember(l,(int)Model.Vos.ChatType.World,"World");
  SLua.LuaDLL.lua_pop(l,1);
 }
}
