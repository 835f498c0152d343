/*
 * Lets Lua scripts drive an in-app purchasing component built on UnityEngine.Purchasing. Scripts
 * can start the store with two integer arrays, forward the store's initialization and purchase
 * callbacks, confirm a pending purchase, report a purchase click by string, and read or replace
 * the static instance. Each instance wrapper takes the component from Lua argument 1, converts
 * later arguments by position, calls the C# method, then pushes true as a success flag ahead of
 * any result. Exceptions come back to Lua through error(). reg builds the UI.InAppPurchasing type
 * table that scripts look these members up in.
 */
using System;
using SLua;
using UnityEngine.Scripting;
using UI;
using UnityEngine.Purchasing;
[UnityEngine.Scripting.PreserveAttribute()]
public class Lua_UI_InAppPurchasing : LuaObject {
	public Lua_UI_InAppPurchasing() {}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int InitUnityPurchase(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			System.Int32[] a1;
			// Arguments 2 and 3 are each read as a Lua array and converted to Int32[] before both
			// are handed to InitUnityPurchase together.
			checkArray(l,2,out a1);
			System.Int32[] a2;
			checkArray(l,3,out a2);
			self.InitUnityPurchase(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int OnInitialized(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			UnityEngine.Purchasing.IStoreController a1;
			// The store controller and extension provider are C# objects, so Lua can only pass
			// values that already wrap those types.
			checkType<UnityEngine.Purchasing.IStoreController>(l,2,out a1);
			UnityEngine.Purchasing.IExtensionProvider a2;
			checkType<UnityEngine.Purchasing.IExtensionProvider>(l,3,out a2);
			self.OnInitialized(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int OnInitializeFailed(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			UnityEngine.Purchasing.InitializationFailureReason a1;
			// checkEnum reads the Lua value as an integer and casts it to the failure reason enum.
			checkEnum(l,2,out a1);
			self.OnInitializeFailed(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int OnPurchaseFailed(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			UnityEngine.Purchasing.Product a1;
			checkType<UnityEngine.Purchasing.Product>(l,2,out a1);
			UnityEngine.Purchasing.PurchaseFailureReason a2;
			checkEnum(l,3,out a2);
			self.OnPurchaseFailed(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int ProcessPurchase(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			UnityEngine.Purchasing.PurchaseEventArgs a1;
			checkType<UnityEngine.Purchasing.PurchaseEventArgs>(l,2,out a1);
			// ProcessPurchase returns an enum, which is pushed as its integer value after the
			// success flag, giving two return values.
			var ret=self.ProcessPurchase(a1);
			pushValue(l,true);
			pushEnum(l,(int)ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int ConfirmPendingPurchase(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			UnityEngine.Purchasing.Product a1;
			checkType<UnityEngine.Purchasing.Product>(l,2,out a1);
			self.ConfirmPendingPurchase(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int OnPurchaseClicked(IntPtr l) {
		try {
			UI.InAppPurchasing self=(UI.InAppPurchasing)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.OnPurchaseClicked(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int get_instance(IntPtr l) {
		// instance is static, so no receiver is read from the Lua stack here.
		try {
			pushValue(l,true);
			pushValue(l,UI.InAppPurchasing.instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[SLua.MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute()]
	static public int set_instance(IntPtr l) {
		try {
			UI.InAppPurchasing v;
			// Argument 2 holds the new value because Lua passes the type table first when setting
			// a static member.
			checkType<UI.InAppPurchasing>(l,2,out v);
			UI.InAppPurchasing.instance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[UnityEngine.Scripting.PreserveAttribute()]
	static public void reg(IntPtr l) {
		getTypeTable(l,"UI.InAppPurchasing");
		addMember(l,InitUnityPurchase);
		addMember(l,OnInitialized);
		addMember(l,OnInitializeFailed);
		addMember(l,OnPurchaseFailed);
		addMember(l,ProcessPurchase);
		addMember(l,ConfirmPendingPurchase);
		addMember(l,OnPurchaseClicked);
		// The final false registers instance as a static property rather than a per-object one.
		addMember(l,"instance",get_instance,set_instance,false);
		// MonoBehaviour as the base lets scripts reach inherited component members through the
		// metatable chain.
		createTypeMetatable(l,null, typeof(UI.InAppPurchasing),typeof(UnityEngine.MonoBehaviour));
	}
}
