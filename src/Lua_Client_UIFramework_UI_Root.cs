/*
 * Exposes every property of Root to Lua scripts through SLua. reg builds a type table that maps
 * each Lua field name to a getter and setter callback. Each callback reads the Root object from
 * the first stack slot, except the static Instance callback. It then performs the property access
 * and pushes a true status flag, followed by the value for getters. Any exception, including a
 * failed cast of self, is caught and handed to error so it surfaces on the Lua side.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_Client_UIFramework_UI_Root : LuaObject {
	/// <summary>
	/// A true last argument to addMember registers an instance member, reached through a Root
	/// object. Instance is registered as static and read-only, with null in place of its setter.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Client.UIFramework.UI.Root");
		addMember(l,"Event",get_Event,set_Event,true);
		addMember(l,"root",get_root,set_root,true);
		addMember(l,"fixedRoot",get_fixedRoot,set_fixedRoot,true);
		addMember(l,"normalRoot",get_normalRoot,set_normalRoot,true);
		addMember(l,"popupRoot",get_popupRoot,set_popupRoot,true);
		addMember(l,"uiCamera",get_uiCamera,set_uiCamera,true);
		addMember(l,"Instance",get_Instance,null,false);
		addMember(l,"isLandscape",get_isLandscape,set_isLandscape,true);
		// Passing null instead of a constructor gives Lua no way to construct a Root.
		// MonoBehaviour is named as the parent type.
		createTypeMetatable(l,null, typeof(Client.UIFramework.UI.Root),typeof(UnityEngine.MonoBehaviour));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Event(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.Event);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_Event(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.EventSystems.EventSystem v;
			checkType<UnityEngine.EventSystems.EventSystem>(l,2,out v);
			self.Event=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_root(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.root);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_root(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.Transform v;
			checkType<UnityEngine.Transform>(l,2,out v);
			self.root=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_fixedRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.fixedRoot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_fixedRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.Transform v;
			checkType<UnityEngine.Transform>(l,2,out v);
			self.fixedRoot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_normalRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.normalRoot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_normalRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.Transform v;
			checkType<UnityEngine.Transform>(l,2,out v);
			self.normalRoot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_popupRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.popupRoot);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_popupRoot(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.Transform v;
			checkType<UnityEngine.Transform>(l,2,out v);
			self.popupRoot=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_uiCamera(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.uiCamera);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_uiCamera(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			UnityEngine.Camera v;
			checkType<UnityEngine.Camera>(l,2,out v);
			self.uiCamera=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Client.UIFramework.UI.Root.Instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_isLandscape(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.isLandscape);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_isLandscape(IntPtr l) {
		try {
			Client.UIFramework.UI.Root self=(Client.UIFramework.UI.Root)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isLandscape=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
}
