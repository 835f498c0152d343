/*
 * Binds the PureMVC Facade to Lua through SLua, giving scripts its proxy, command and mediator
 * registries and notification sending. Each wrapper follows one pattern: it takes the Facade from
 * stack slot 1 and names or objects from later slots, then forwards the call. It pushes true ahead
 * of any result, so queries return 2 values and actions return 1. Exceptions go to error(l,e). The
 * Facade is reached through the static Instance property; reg builds the metatable with no
 * constructor, so scripts cannot create a Facade by calling the type.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using SLua;
using UnityEngine.Scripting;
[Preserve]
public class Lua_PureMVC_Patterns_Facade : LuaObject {
	/// <summary>
	/// Registration takes the proxy object itself from slot 2, while the retrieve, remove and has
	/// wrappers below take a string name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RegisterProxy(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			PureMVC.Interfaces.IProxy a1;
			checkType(l,2,out a1);
			self.RegisterProxy(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RetrieveProxy(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// Whatever RetrieveProxy yields for the name is pushed as the second value after the
			// success flag.
			var ret=self.RetrieveProxy(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RemoveProxy(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// RemoveProxy's result is returned to Lua as well, so scripts receive it after the
			// flag.
			var ret=self.RemoveProxy(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int HasProxy(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.HasProxy(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RegisterCommand(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// Slot 3 must convert to a System.Type, so Lua passes a type object for the command
			// class, not an instance.
			System.Type a2;
			checkType(l,3,out a2);
			self.RegisterCommand(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RemoveCommand(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.RemoveCommand(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int HasCommand(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.HasCommand(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	/// <summary>
	/// Like RegisterProxy, this wrapper takes an IMediator object, while the three mediator
	/// wrappers that follow take only a string name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RegisterMediator(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			PureMVC.Interfaces.IMediator a1;
			checkType(l,2,out a1);
			self.RegisterMediator(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RetrieveMediator(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.RetrieveMediator(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int RemoveMediator(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.RemoveMediator(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int HasMediator(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.HasMediator(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int NotifyObservers(IntPtr l) {
		try {
			Facade self=(Facade)checkSelf(l);
			PureMVC.Interfaces.INotification a1;
			// Slot 2 must already hold an INotification, whereas SendNotification below takes its
			// parts as separate arguments.
			checkType(l,2,out a1);
			self.NotifyObservers(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int SendNotification(IntPtr l) {
		try {
			// The count includes self: facade:SendNotification(name) gives 2, adding a body gives
			// 3, and adding a body and a second string gives 4. The body is read as System.Object.
			int count = LuaDLL.lua_gettop(l);
			if(count==2){
				Facade self=(Facade)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				self.SendNotification(a1);
				pushValue(l,true);
				return 1;
			}
			else if(count==3){
				Facade self=(Facade)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType(l,3,out a2);
				self.SendNotification(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(count==4){
				Facade self=(Facade)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				System.Object a2;
				checkType(l,3,out a2);
				System.String a3;
				checkType(l,4,out a3);
				self.SendNotification(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			// A call with no arguments beyond self, or with four or more, reaches here. It returns
			// false and a message instead of an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function SendNotification to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	#region register
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Facade.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		getTypeTable(l,"PureMVC.Patterns.Facade");
		addMember(l,RegisterProxy);
		addMember(l,RetrieveProxy);
		addMember(l,RemoveProxy);
		addMember(l,HasProxy);
		addMember(l,RegisterCommand);
		addMember(l,RemoveCommand);
		addMember(l,HasCommand);
		addMember(l,RegisterMediator);
		addMember(l,RetrieveMediator);
		addMember(l,RemoveMediator);
		addMember(l,HasMediator);
		addMember(l,NotifyObservers);
		addMember(l,SendNotification);
		// Instance is registered with a getter and a null setter, so Lua can read the shared
		// Facade but cannot replace it.
		addMember(l,"Instance",get_Instance,null,false);
		// A null constructor leaves Lua no way to create a Facade from the type; scripts use
		// Instance instead.
		createTypeMetatable(l,null, typeof(Facade));
	}
	#endregion
}
