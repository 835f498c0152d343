/// <summary>
/// Lets Lua scripts drive a RecordSoundButton component. The four pointer handlers forward a
/// PointerEventData from Lua to the component, and get/set pairs read and replace durationThreshold
/// and the onPress, onExit, onEnd and onCacel UnityEvent fields. reg publishes all of these on the
/// "RecordSoundButton" type table and records UIBehaviour as the base type. Each handler, getter
/// and setter reads the component from stack slot 1, returns the count of values it pushed with
/// true first, and hands exceptions to SLua.LuaObject.error.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_RecordSoundButton : SLua.LuaObject {
	public Lua_RecordSoundButton() {}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int OnPointerDown(System.IntPtr l) {
		try {
			// checkSelf takes the receiver from slot 1; if that or the argument check throws,
			// control jumps to the catch and OnPointerDown is never called on the component.
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			// The event data is read from slot 2, after the receiver, so Lua must pass the
			// component first and the event data second.
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out a1);
			self.OnPointerDown(a1);
			// OnPointerDown gives back nothing, so only the success flag is pushed and the count
			// is 1.
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int OnPointerUp(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out a1);
			// Same shape as OnPointerDown: receiver from slot 1, event data from slot 2, and one
			// value returned.
			self.OnPointerUp(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int OnPointerExit(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out a1);
			self.OnPointerExit(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int OnPointerClick(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.EventSystems.PointerEventData a1;
			SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out a1);
			// The click handler follows the same pattern, so a bad argument type ends in the catch
			// before OnPointerClick runs.
			self.OnPointerClick(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_durationThreshold(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			// The getter pushes true and then the float, so Lua receives the field as the second
			// of two results.
			SLua.LuaObject.pushValue(l, self.durationThreshold);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_durationThreshold(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			System.Single v;
			// A Lua number from slot 2 is read into a float; if checkType throws, the assignment
			// below is skipped and durationThreshold keeps its old value.
			SLua.LuaObject.checkType(l, 2, out v);
			self.durationThreshold = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_onPress(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			// Returns true and the onPress event as two values, matching the other getters.
			SLua.LuaObject.pushValue(l, self.onPress);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_onPress(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.Events.UnityEvent v;
			SLua.LuaObject.checkType<UnityEngine.Events.UnityEvent>(l, 2, out v);
			// The whole event object is replaced, so listeners attached to the previous UnityEvent
			// are no longer reached through onPress afterwards.
			self.onPress = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_onExit(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, self.onExit);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_onExit(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.Events.UnityEvent v;
			SLua.LuaObject.checkType<UnityEngine.Events.UnityEvent>(l, 2, out v);
			// The same replacement rule applies here: the old onExit event and its listeners are
			// dropped from the field.
			self.onExit = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_onEnd(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, self.onEnd);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_onEnd(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.Events.UnityEvent v;
			SLua.LuaObject.checkType<UnityEngine.Events.UnityEvent>(l, 2, out v);
			// Assigning onEnd swaps the event object rather than adding to it, as with the other
			// event setters.
			self.onEnd = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_onCacel(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			// onCacel is used as the component's field is named, and reg registers the Lua member
			// under that same spelling.
			SLua.LuaObject.pushValue(l, self.onCacel);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_onCacel(System.IntPtr l) {
		try {
			RecordSoundButton self = (RecordSoundButton)SLua.LuaObject.checkSelf(l);
			UnityEngine.Events.UnityEvent v;
			SLua.LuaObject.checkType<UnityEngine.Events.UnityEvent>(l, 2, out v);
			// As with the other events, this setter replaces onCacel outright instead of merging
			// listeners.
			self.onCacel = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[UnityEngine.Scripting.PreserveAttribute]
	public static void reg(System.IntPtr l) {
		// The addMember calls take only the Lua state, so they add to the table getTypeTable
		// leaves in place, and createTypeMetatable has to come after them to finish it.
		SLua.LuaObject.getTypeTable(l, "RecordSoundButton");
		SLua.LuaObject.addMember(l, OnPointerDown);
		SLua.LuaObject.addMember(l, OnPointerUp);
		SLua.LuaObject.addMember(l, OnPointerExit);
		SLua.LuaObject.addMember(l, OnPointerClick);
		// Each property entry pairs a getter and a setter under the given Lua name; the final true
		// registers it as an instance member, reached through a component object.
		SLua.LuaObject.addMember(l, "durationThreshold", get_durationThreshold, set_durationThreshold, true);
		SLua.LuaObject.addMember(l, "onPress", get_onPress, set_onPress, true);
		SLua.LuaObject.addMember(l, "onExit", get_onExit, set_onExit, true);
		SLua.LuaObject.addMember(l, "onEnd", get_onEnd, set_onEnd, true);
		SLua.LuaObject.addMember(l, "onCacel", get_onCacel, set_onCacel, true);
		// null is passed where the SimpleCommand binding passes its constructor, so no creation
		// function is registered for this type.
		SLua.LuaObject.createTypeMetatable(l, null, typeof(RecordSoundButton), typeof(UnityEngine.EventSystems.UIBehaviour));
	}
}
