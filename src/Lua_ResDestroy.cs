/// <summary>
/// Binds ResDestroy for Lua: Add_s forwards a GameObject and a string to the static ResDestroy.Add,
/// and a getter/setter pair exposes the m_abName string field. reg publishes both on the
/// "ResDestroy" table with MonoBehaviour as the base type and no constructor.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_ResDestroy : SLua.LuaObject {
	public Lua_ResDestroy() {}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int Add_s(System.IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			// Add_s wraps a static method, so there is no receiver and its arguments start at slot
			// 1 rather than 2.
			SLua.LuaObject.checkType<UnityEngine.GameObject>(l, 1, out a1);
			System.String a2;
			SLua.LuaObject.checkType(l, 2, out a2);
			ResDestroy.Add(a1, a2);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int get_m_abName(System.IntPtr l) {
		try {
			ResDestroy self = (ResDestroy)SLua.LuaObject.checkSelf(l);
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, self.m_abName);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int set_m_abName(System.IntPtr l) {
		try {
			ResDestroy self = (ResDestroy)SLua.LuaObject.checkSelf(l);
			System.String v;
			// A string read from slot 2 replaces m_abName; if checkType throws, the field is left
			// unchanged.
			SLua.LuaObject.checkType(l, 2, out v);
			self.m_abName = v;
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[UnityEngine.Scripting.PreserveAttribute]
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l, "ResDestroy");
		SLua.LuaObject.addMember(l, Add_s);
		// The trailing true registers m_abName as an instance member, so it is read and written
		// through a ResDestroy object.
		SLua.LuaObject.addMember(l, "m_abName", get_m_abName, set_m_abName, true);
		SLua.LuaObject.createTypeMetatable(l, null, typeof(ResDestroy), typeof(UnityEngine.MonoBehaviour));
	}
}
