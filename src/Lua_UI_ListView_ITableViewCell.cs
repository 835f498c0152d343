/*
 * Exposes a list-view cell to Lua through its SetRowNumber method and a read-only reuseIdentifier
 * property. The receiver is cast to the cell interface, so any object implementing it can be
 * passed as argument 1. reg registers the type with MonoBehaviour as its metatable base.
 */
using System;
using SLua;
using UnityEngine.Scripting;
using UI;
[UnityEngine.Scripting.PreserveAttribute()]
public class Lua_UI_ListView_ITableViewCell : LuaObject {
	public Lua_UI_ListView_ITableViewCell() {}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int SetRowNumber(IntPtr l) {
		try {
			UI.ListView.ITableViewCell self=(UI.ListView.ITableViewCell)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			System.Object a2;
			// The second value is read as a plain object, so no narrower type check is applied to
			// the row data.
			checkType<System.Object>(l,3,out a2);
			self.SetRowNumber(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int get_reuseIdentifier(IntPtr l) {
		try {
			UI.ListView.ITableViewCell self=(UI.ListView.ITableViewCell)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.reuseIdentifier);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[UnityEngine.Scripting.PreserveAttribute()]
	static public void reg(IntPtr l) {
		getTypeTable(l,"UI.ListView.ITableViewCell");
		addMember(l,SetRowNumber);
		// Passing null as the setter leaves reuseIdentifier readable but not assignable from Lua.
		addMember(l,"reuseIdentifier",get_reuseIdentifier,null,true);
		createTypeMetatable(l,null, typeof(UI.ListView.ITableViewCell),typeof(UnityEngine.MonoBehaviour));
	}
}
