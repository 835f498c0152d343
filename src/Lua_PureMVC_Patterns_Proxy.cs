/*
 * Exposes PureMVC.Patterns.Proxy to Lua. It provides an overloaded constructor chosen by stack
 * size, OnRegister and OnRemove forwarded to the instance, and properties for NAME, ProxyName and
 * Data. Each callback pushes true before its results and sends exceptions to error. reg builds the
 * type with Notifier as its parent, and it must run before scripts use a Proxy.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Proxy : LuaObject {
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// argc also counts slot 1, so 1, 2 and 3 mean no arguments, a name, and a name plus
			// data. Any larger count falls through to the failure.
			int argc = LuaDLL.lua_gettop(l);
			PureMVC.Patterns.Proxy o;
			if(argc==1){
				o=new PureMVC.Patterns.Proxy();
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==2){
				System.String a1;
				checkType(l,2,out a1);
				o=new PureMVC.Patterns.Proxy(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==3){
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType<System.Object>(l,3,out a2);
				o=new PureMVC.Patterns.Proxy(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			return error(l,"New object failed.");
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int OnRegister(IntPtr l) {
		try {
			PureMVC.Patterns.Proxy self=(PureMVC.Patterns.Proxy)checkSelf(l);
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
			PureMVC.Patterns.Proxy self=(PureMVC.Patterns.Proxy)checkSelf(l);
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
			pushValue(l,PureMVC.Patterns.Proxy.NAME);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_NAME(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			// NAME is static, so assigning it from Lua changes the value that every later reader
			// of Proxy.NAME sees, in C# as well as in Lua.
			PureMVC.Patterns.Proxy.NAME=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_ProxyName(IntPtr l) {
		try {
			PureMVC.Patterns.Proxy self=(PureMVC.Patterns.Proxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.ProxyName);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Data(IntPtr l) {
		try {
			PureMVC.Patterns.Proxy self=(PureMVC.Patterns.Proxy)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Data);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_Data(IntPtr l) {
		try {
			PureMVC.Patterns.Proxy self=(PureMVC.Patterns.Proxy)checkSelf(l);
			System.Object v;
			checkType<System.Object>(l,2,out v);
			// The stored object is replaced as given; the value is not converted to a narrower
			// type first.
			self.Data=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Proxy");
		addMember(l,OnRegister);
		addMember(l,OnRemove);
		// NAME has a setter here, unlike Mediator's. The false flag marks it as a static member,
		// while ProxyName stays read-only.
		addMember(l,"NAME",get_NAME,set_NAME,false);
		addMember(l,"ProxyName",get_ProxyName,null,true);
		addMember(l,"Data",get_Data,set_Data,true);
		createTypeMetatable(l,constructor, typeof(PureMVC.Patterns.Proxy),typeof(PureMVC.Patterns.Notifier));
	}
}
