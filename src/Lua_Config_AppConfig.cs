/*
 * Binds the static settings of Config.AppConfig to Lua via SLua. reg registers each setting as a
 * static member with a getter and setter, and passes constructor so Lua can create AppConfig
 * objects. Getters push a true status flag plus the current value; setters convert argument 2 to
 * the field's C# type, assign it and push only the flag. The members are static, so a value
 * written from Lua is the same one C# code reads.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_Config_AppConfig : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int constructor(IntPtr l) {
		try {
			Config.AppConfig o;
			o=new Config.AppConfig();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_OpenUrlData(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.OpenUrlData);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_OpenUrlData(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			Config.AppConfig.OpenUrlData=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_SoundType(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.SoundType);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_SoundType(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Config.AppConfig.SoundType=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CloseVoice(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.CloseVoice);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CloseVoice(IntPtr l) {
		try {
			System.Int32 v;
			checkType(l,2,out v);
			Config.AppConfig.CloseVoice=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_ClientVersion(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.ClientVersion);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_ClientVersion(IntPtr l) {
		try {
			System.String v;
			checkType(l,2,out v);
			Config.AppConfig.ClientVersion=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_CanVibrate(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.CanVibrate);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_CanVibrate(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			Config.AppConfig.CanVibrate=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsZoom(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.IsZoom);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsZoom(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			Config.AppConfig.IsZoom=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_IsSharing(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.IsSharing);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_IsSharing(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			Config.AppConfig.IsSharing=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int get_DelayTime(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Config.AppConfig.DelayTime);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.Preserve]
	static public int set_DelayTime(IntPtr l) {
		try {
			System.Int64 v;
			checkType(l,2,out v);
			Config.AppConfig.DelayTime=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[UnityEngine.Scripting.Preserve]
	static public void reg(IntPtr l) {
		// "Config.AppConfig" is the name under which Lua code reaches this type table.
		getTypeTable(l,"Config.AppConfig");
		// A false last argument registers each member as static, matching the static fields these
		// callbacks read and write.
		addMember(l,"OpenUrlData",get_OpenUrlData,set_OpenUrlData,false);
		addMember(l,"SoundType",get_SoundType,set_SoundType,false);
		addMember(l,"CloseVoice",get_CloseVoice,set_CloseVoice,false);
		addMember(l,"ClientVersion",get_ClientVersion,set_ClientVersion,false);
		addMember(l,"CanVibrate",get_CanVibrate,set_CanVibrate,false);
		addMember(l,"IsZoom",get_IsZoom,set_IsZoom,false);
		addMember(l,"IsSharing",get_IsSharing,set_IsSharing,false);
		addMember(l,"DelayTime",get_DelayTime,set_DelayTime,false);
		// Unlike the Root binding, a constructor is supplied and no parent type is given.
		createTypeMetatable(l,constructor, typeof(Config.AppConfig));
	}
}
