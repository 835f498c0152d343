/*
 * Lets Lua create a PureMVC MacroCommand and call its Execute with an INotification, each call
 * pushing a success flag first. reg passes Notifier to createTypeMetatable as the base type.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using SLua;
using UnityEngine.Scripting;

[Preserve]
public class Lua_PureMVC_Patterns_MacroCommand : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l) {
		try {
			MacroCommand o;
			// Only the parameterless constructor is exposed, so any Lua arguments are ignored.
			o=new MacroCommand();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Execute(IntPtr l) {
		try {
			MacroCommand self=(MacroCommand)checkSelf(l);
			PureMVC.Interfaces.INotification a1;
			checkType(l,2,out a1);
			self.Execute(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.MacroCommand");
		addMember(l,Execute);
		createTypeMetatable(l,constructor, typeof(MacroCommand), typeof(Notifier));
	}
}
