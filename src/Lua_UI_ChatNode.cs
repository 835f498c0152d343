/*
 * Exposes three methods of a chat-node component to Lua scripts. Each wrapper takes the component
 * from Lua argument 1, reads any further arguments by position, calls the C# method and pushes
 * true as a success flag. An exception inside a wrapper is returned to Lua through error() rather
 * than escaping into native code. reg builds the UI.ChatNode type table, whose metatable chains to
 * MonoBehaviour.
 */
using System;
using SLua;
using UnityEngine.Scripting;
using UI;
[UnityEngine.Scripting.PreserveAttribute()]
public class Lua_UI_ChatNode : LuaObject {
	public Lua_UI_ChatNode() {}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int StopNodeCoroutines(IntPtr l) {
		try {
			UI.ChatNode self=(UI.ChatNode)checkSelf(l);
			self.StopNodeCoroutines();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int ShowChatMsg(IntPtr l) {
		try {
			UI.ChatNode self=(UI.ChatNode)checkSelf(l);
			Model.Vos.ChatVo a1;
			// Argument 2 must convert to a chat record and argument 3 to an integer; a failed
			// conversion throws and ends in the catch below.
			checkType<Model.Vos.ChatVo>(l,2,out a1);
			System.Int32 a2;
			checkType(l,3,out a2);
			self.ShowChatMsg(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int Clear(IntPtr l) {
		try {
			UI.ChatNode self=(UI.ChatNode)checkSelf(l);
			self.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[UnityEngine.Scripting.PreserveAttribute()]
	static public void reg(IntPtr l) {
		getTypeTable(l,"UI.ChatNode");
		addMember(l,StopNodeCoroutines);
		addMember(l,ShowChatMsg);
		addMember(l,Clear);
		createTypeMetatable(l,null, typeof(UI.ChatNode),typeof(UnityEngine.MonoBehaviour));
	}
}
