/*
 * Binds PureMVC.Patterns.Observer to Lua. The constructor builds an Observer from a notify method
 * string and a context object, NotifyObserver passes a notification to it, and
 * CompareNotifyContext tests a context against its own. NotifyMethod and NotifyContext are
 * registered write-only, so scripts can replace them but cannot read them back. Scripts that need
 * those values must keep their own copies.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Observer : LuaObject {
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			PureMVC.Patterns.Observer o;
			System.String a1;
			// argc is not checked. Slots 2 and 3 are read whatever the stack size, and any values
			// beyond slot 3 are ignored.
			checkType(l,2,out a1);
			System.Object a2;
			checkType<System.Object>(l,3,out a2);
			o=new PureMVC.Patterns.Observer(a1,a2);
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
	static public int NotifyObserver(IntPtr l) {
		try {
			PureMVC.Patterns.Observer self=(PureMVC.Patterns.Observer)checkSelf(l);
			PureMVC.Interfaces.INotification a1;
			checkType(l,2,out a1);
			self.NotifyObserver(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int CompareNotifyContext(IntPtr l) {
		try {
			PureMVC.Patterns.Observer self=(PureMVC.Patterns.Observer)checkSelf(l);
			System.Object a1;
			checkType<System.Object>(l,2,out a1);
			// The bool result is pushed after the success flag, giving two results.
			System.Boolean ret=self.CompareNotifyContext(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_NotifyMethod(IntPtr l) {
		try {
			PureMVC.Patterns.Observer self=(PureMVC.Patterns.Observer)checkSelf(l);
			string v;
			// NotifyMethod is set from a string, the same form the constructor reads from slot 2.
			checkType(l,2,out v);
			self.NotifyMethod=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_NotifyContext(IntPtr l) {
		try {
			PureMVC.Patterns.Observer self=(PureMVC.Patterns.Observer)checkSelf(l);
			System.Object v;
			checkType<System.Object>(l,2,out v);
			self.NotifyContext=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Observer");
		addMember(l,NotifyObserver);
		addMember(l,CompareNotifyContext);
		// Passing null as the getter makes both properties write-only from Lua.
		addMember(l,"NotifyMethod",null,set_NotifyMethod,true);
		addMember(l,"NotifyContext",null,set_NotifyContext,true);
		createTypeMetatable(l,constructor, typeof(PureMVC.Patterns.Observer));
	}
}
