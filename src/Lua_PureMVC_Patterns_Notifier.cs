/*
 * Lets Lua create PureMVC.Patterns.Notifier objects and send notifications through them. The
 * constructor takes no arguments, and SendNotification chooses one of three overloads by stack
 * size. reg must be called to attach SendNotification and the constructor to the Lua type before
 * scripts use it.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Notifier : LuaObject {
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			PureMVC.Patterns.Notifier o;
			// The stack size is not checked, so the parameterless constructor is used whatever
			// values were supplied.
			o=new PureMVC.Patterns.Notifier();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int SendNotification(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
            // Slot 1 holds the instance. So argc 2 sends a name, 3 adds a body, and 4 adds a type
            // string. A call with a name and a body, for example, gives argc 3.
            if(argc==2){
                PureMVC.Patterns.Notifier self=(PureMVC.Patterns.Notifier)checkSelf(l);
                System.String a1;
                checkType(l,2,out a1);
                self.SendNotification(a1);
                pushValue(l,true);
                return 1;
            }
            else if(argc==3){
                PureMVC.Patterns.Notifier self=(PureMVC.Patterns.Notifier)checkSelf(l);
                System.String a1;
                checkType(l,2,out a1);
                System.Object a2;
                checkType<System.Object>(l,3,out a2);
                self.SendNotification(a1,a2);
                pushValue(l,true);
                return 1;
            }
            else if(argc==4){
                PureMVC.Patterns.Notifier self=(PureMVC.Patterns.Notifier)checkSelf(l);
                System.String a1;
                checkType(l,2,out a1);
                System.Object a2;
                checkType<System.Object>(l,3,out a2);
                System.String a3;
                checkType(l,4,out a3);
                self.SendNotification(a1,a2,a3);
                pushValue(l,true);
                return 1;
            }
            // An unmatched count is returned as two results, false plus a message, rather than
            // through error as the constructors do.
            pushValue(l,false);
            LuaDLL.lua_pushstring(l,"No matched override function SendNotification to call");
            return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Notifier");
		addMember(l,SendNotification);
		createTypeMetatable(l,constructor, typeof(PureMVC.Patterns.Notifier));
	}
}
