/// <summary>
/// Lets Lua build ChatVo objects through three overloads picked by argument count: none, a string
/// with a ChatType, or those two plus a second string.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_Model_Vos_ChatVo : SLua.LuaObject {
 [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
 [UnityEngine.Scripting.PreserveAttribute]
 static public int constructor(System.IntPtr l) {
  try {
   // The count includes stack slot 1 ahead of the arguments, so argc 1 means no arguments and argc
   // 3 means two.
   int argc=SLua.LuaDLL.lua_gettop(l);
   if(argc==1){
    Model.Vos.ChatVo o=new Model.Vos.ChatVo();
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   else if(argc==3){
    System.String a1;
    checkType(l,2,out a1);
    Model.Vos.ChatType a2;
    // The chat kind arrives as its integer from the ChatType table, such as 1 for Emoji, and is
    // read back as the enum.
    checkEnum(l,3,out a2);
    Model.Vos.ChatVo o=new Model.Vos.ChatVo(a1,a2);
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   else if(argc==4){
    System.String a1;
    checkType(l,2,out a1);
    Model.Vos.ChatType a2;
    checkEnum(l,3,out a2);
    System.String a3;
    checkType(l,4,out a3);
    Model.Vos.ChatVo o=new Model.Vos.ChatVo(a1,a2,a3);
    pushValue(l,true);
    pushValue(l,o);
    return 2;
   }
   return error(l,"New object failed.");
  }
  catch(System.Exception e) {
   return error(l,e);
  }
 }
 [UnityEngine.Scripting.PreserveAttribute]
 static public void reg(System.IntPtr l) {
  getTypeTable(l,"Model.Vos.ChatVo");
  createTypeMetatable(l,constructor, typeof(Model.Vos.ChatVo));
 }
}
