/*
 * Exposes a PomeloClient to Lua through SLua: each static method is a Lua-callable function that
 * reads the client from stack slot 1 and its arguments from slot 2 onward, then forwards them to
 * the client. Before any result it pushes true as a success flag, and it returns the number of
 * values pushed, so a call with a result returns 2. Exceptions are caught and passed to
 * error(l,e). reg publishes these functions, the NetWorkStateChangedEvent setter and the
 * constructor under the type name Pomelo.DotNetClient.PomeloClient.
 */
using System;
using SLua;
using Pomelo.DotNetClient;
using Frankfort.Threading;
using UnityEngine.Scripting;

[Preserve]
public class Lua_Pomelo_DotNetClient_PomeloClient : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int constructor(IntPtr l) {
		try {
			PomeloClient o;
			o=new PomeloClient();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	#region member functions
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int initClient(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			ThreadDispatchDelegate a3;
			// Slot 4 is converted to a ThreadDispatchDelegate, so a Lua function given here
			// becomes the dispatcher handed to initClient along with the string and integer.
			checkDelegate(l,4,out a3);
			self.initClient(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int connect(IntPtr l) {
		try {
			// The count includes self, so client:connect() gives 1 and client:connect(fn) gives 2.
			int count = LuaDLL.lua_gettop(l);
			if(count==1){
				PomeloClient self=(PomeloClient)checkSelf(l);
				self.connect();
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,count,2,typeof(Action<SimpleJson.JsonObject>))){
				PomeloClient self=(PomeloClient)checkSelf(l);
				System.Action<SimpleJson.JsonObject> a1;
				checkDelegate(l,2,out a1);
				self.connect(a1);
				pushValue(l,true);
				return 1;
			}
			else if(matchType(l,count,2,typeof(SimpleJson.JsonObject))){
				PomeloClient self=(PomeloClient)checkSelf(l);
				SimpleJson.JsonObject a1;
				checkType(l,2,out a1);
				self.connect(a1);
				pushValue(l,true);
				return 1;
			}
			else if(count==3){
				PomeloClient self=(PomeloClient)checkSelf(l);
				SimpleJson.JsonObject a1;
				checkType(l,2,out a1);
				System.Action<SimpleJson.JsonObject> a2;
				checkDelegate(l,3,out a2);
				var ret=self.connect(a1,a2);
				pushValue(l,true);
				pushValue(l,ret);
				return 2;
			}
			// No branch matched, for example a call with four or more values. In that case false
			// and a message are returned instead of raising an error.
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function connect to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int request(IntPtr l) {
		try {
			int count = LuaDLL.lua_gettop(l);
			// As in connect, the count includes self: client:request(route, cb) gives 3 and
			// client:request(route, msg, cb) gives 4.
			if(count==3){
				PomeloClient self=(PomeloClient)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				System.Action<SimpleJson.JsonObject> a2;
				checkDelegate(l,3,out a2);
				self.request(a1,a2);
				pushValue(l,true);
				return 1;
			}
			else if(count==4){
				PomeloClient self=(PomeloClient)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				SimpleJson.JsonObject a2;
				checkType(l,3,out a2);
				System.Action<SimpleJson.JsonObject> a3;
				checkDelegate(l,4,out a3);
				self.request(a1,a2,a3);
				pushValue(l,true);
				return 1;
			}
			pushValue(l,false);
			LuaDLL.lua_pushstring(l,"No matched override function request to call");
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int notify(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			SimpleJson.JsonObject a2;
			checkType(l,3,out a2);
			self.notify(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int on(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Action<SimpleJson.JsonObject> a2;
			checkDelegate(l,3,out a2);
			self.on(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int removeEvent(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.removeEvent(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int disconnect(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			self.disconnect();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int Dispose(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			self.Dispose();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	#endregion

	#region register
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	[Preserve]
	static public int set_NetWorkStateChangedEvent(IntPtr l) {
		try {
			PomeloClient self=(PomeloClient)checkSelf(l);
			System.Action<NetWorkState> v;
			// The code returned by checkDelegate chooses the operation: 0 replaces the event, 1
			// adds the handler and 2 removes it. Any other code leaves the event unchanged but
			// still reports success.
			var fc=checkDelegate(l,2,out v);
			if(fc==0){
				self.NetWorkStateChangedEvent=v;
			}
			else if(fc==1){
				self.NetWorkStateChangedEvent+=v;
			}
			else if(fc==2){
				self.NetWorkStateChangedEvent-=v;
			}
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
	[Preserve]
	static public void reg(IntPtr l) {
		// The registration order is member functions, then the event property, then the metatable
		// with constructor as the creation function.
		getTypeTable(l,"Pomelo.DotNetClient.PomeloClient");
		addMember(l,initClient);
		addMember(l,connect);
		addMember(l,request);
		addMember(l,notify);
		addMember(l,on);
		addMember(l,removeEvent);
		addMember(l,disconnect);
		addMember(l,Dispose);
		// The event is registered with a setter but a null getter, so Lua can assign or adjust
		// handlers but cannot read the event.
		addMember(l,"NetWorkStateChangedEvent",null,set_NetWorkStateChangedEvent,true);
		createTypeMetatable(l,constructor, typeof(PomeloClient));
	}
	#endregion
}
