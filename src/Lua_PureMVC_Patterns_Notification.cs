/*
 * Binds PureMVC.Patterns.Notification for Lua. The constructor picks an overload from the stack
 * size, and the getter and setter pairs read or replace Name, Body and Type on an existing
 * instance. Each callback reports success by pushing true ahead of any result and routes
 * exceptions to error. reg registers the callbacks as properties and builds the metatable.
 */
using System;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Notification : LuaObject {
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			int argc = LuaDLL.lua_gettop(l);
			PureMVC.Patterns.Notification o;
			// There is no argc 1 branch, so a name is required. Two slots give a name only, three
			// add a body, and four add a type string. A call with no arguments falls through to
			// the failure below.
			if(argc==2){
				System.String a1;
				checkType(l,2,out a1);
				o=new PureMVC.Patterns.Notification(a1);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==3){
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType<System.Object>(l,3,out a2);
				o=new PureMVC.Patterns.Notification(a1,a2);
				pushValue(l,true);
				pushValue(l,o);
				return 2;
			}
			else if(argc==4){
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType<System.Object>(l,3,out a2);
				System.String a3;
				checkType(l,4,out a3);
				o=new PureMVC.Patterns.Notification(a1,a2,a3);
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
	static public int get_Name(IntPtr l) {
		try {
			PureMVC.Patterns.Notification self=(PureMVC.Patterns.Notification)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Name);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Body(IntPtr l) {
		try {
			PureMVC.Patterns.Notification self=(PureMVC.Patterns.Notification)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Body);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_Body(IntPtr l) {
		try {
			PureMVC.Patterns.Notification self=(PureMVC.Patterns.Notification)checkSelf(l);
			System.Object v;
			// Body is typed as object, so the value is not narrowed to any particular type before
			// it is stored.
			checkType<System.Object>(l,2,out v);
			self.Body=v;
			pushValue(l,true);
			// Setters return 1 because only the success flag is pushed.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int get_Type(IntPtr l) {
		try {
			PureMVC.Patterns.Notification self=(PureMVC.Patterns.Notification)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Type);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static public int set_Type(IntPtr l) {
		try {
			PureMVC.Patterns.Notification self=(PureMVC.Patterns.Notification)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.Type=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Notification");
		// Name gets no setter, so Lua can read it but not assign it. Body and Type stay writable.
		addMember(l,"Name",get_Name,null,true);
		addMember(l,"Body",get_Body,set_Body,true);
		addMember(l,"Type",get_Type,set_Type,true);
		createTypeMetatable(l,constructor, typeof(PureMVC.Patterns.Notification));
	}
}
