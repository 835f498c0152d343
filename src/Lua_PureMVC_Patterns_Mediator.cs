/*
 * Exposes PureMVC.Patterns.Mediator to Lua scripts through SLua. Each static method below is a
 * callback that reads its arguments from the Lua stack, calls the matching constructor, method or
 * property, and pushes the results back. Every successful callback pushes true first, so its
 * return count is the number of results plus one. Any exception is caught and passed to error. reg
 * builds the Lua type table from these callbacks, and it must run for a Lua state before scripts
 * in that state can construct or use a Mediator.
 */
using System;
using SLua;
using System.Collections.Generic;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Mediator : LuaObject {
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Slot 1 is never read as an argument, because user arguments begin at slot 2. An argc
			// of 1, 2 or 3 therefore means zero, one or two arguments. A call with a single name,
			// for example, gives argc 2 and takes the second branch.
			int argc = LuaDLL.lua_gettop(l);
			PureMVC.Patterns.Mediator o;
			if(argc==1){
				o=new PureMVC.Patterns.Mediator();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,2,out a1);
				o=new PureMVC.Patterns.Mediator(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==3){
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType<System.Object>(l,3,out a2);
				o=new PureMVC.Patterns.Mediator(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			// Any other argc, such as four or more stack values, matches no overload. It reports a
			// failure instead of creating an object.
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int ListNotificationInterests(IntPtr l) {
		try {
			// checkSelf takes the instance from slot 1. If that value is not a Mediator, the cast
			// throws, and the catch below turns the exception into a Lua error.
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			System.Collections.Generic.IList<System.String> ret=self.ListNotificationInterests();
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
	static public int HandleNotification(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			PureMVC.Interfaces.INotification a1;
			checkType(l,2,out a1);
			self.HandleNotification(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int OnRegister(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			self.OnRegister();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int OnRemove(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			self.OnRemove();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_NAME(IntPtr l) {
		try {
			pushValue(l,true);
			// NAME is read through the type rather than an instance, so no checkSelf call is made
			// and slot 1 is ignored.
			pushValue(l,PureMVC.Patterns.Mediator.NAME);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_MediatorName(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.MediatorName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ViewComponent(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ViewComponent);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_ViewComponent(IntPtr l) {
		try {
			PureMVC.Patterns.Mediator self=(PureMVC.Patterns.Mediator)checkSelf(l);
			System.Object v;
			checkType<System.Object>(l,2,out v);
			self.ViewComponent=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Mediator");
		addMember(l,ListNotificationInterests);
		addMember(l,HandleNotification);
		addMember(l,OnRegister);
		addMember(l,OnRemove);
		// The final flag is false for the static NAME and true for the instance properties. A null
		// setter leaves NAME and MediatorName readable but not assignable from Lua.
		addMember(l,"NAME",get_NAME,null,false);
		addMember(l,"MediatorName",get_MediatorName,null,true);
		addMember(l,"ViewComponent",get_ViewComponent,set_ViewComponent,true);
		// Notifier is passed as the parent type alongside the constructor. Only Mediator's own
		// members are added above.
		createTypeMetatable(l,constructor, typeof(PureMVC.Patterns.Mediator),typeof(PureMVC.Patterns.Notifier));
	}
}
