/*
 * Gives Lua read and write access to the text of an emoji text component. reg registers text as an
 * instance property on a type whose metatable inherits from UnityEngine.UI.Text.
 */
using System;
using SLua;
using UnityEngine.Scripting;
using UI;
[UnityEngine.Scripting.PreserveAttribute()]
public class Lua_UI_EmojiText : LuaObject {
	public Lua_UI_EmojiText() {}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int get_text(IntPtr l) {
		try {
			UI.EmojiText self=(UI.EmojiText)checkSelf(l);
			// The getter returns two values, the success flag followed by the text, so the count
			// is 2.
			pushValue(l,true);
			pushValue(l,self.text);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int set_text(IntPtr l) {
		try {
			UI.EmojiText self=(UI.EmojiText)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.text=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[UnityEngine.Scripting.PreserveAttribute()]
	static public void reg(IntPtr l) {
		getTypeTable(l,"UI.EmojiText");
		addMember(l,"text",get_text,set_text,true);
		createTypeMetatable(l,null, typeof(UI.EmojiText),typeof(UnityEngine.UI.Text));
	}
}
