/// <summary>
/// Exposes PureMVC.Patterns.SimpleCommand to Lua through SLua: reg builds the Lua type table with
/// Execute as a member and constructor as its creation function, and records
/// PureMVC.Patterns.Notifier as the base type. Each callback returns how many values it pushed onto
/// the Lua stack, with a leading true on success, and routes any exception through
/// SLua.LuaObject.error.
/// </summary>
[UnityEngine.Scripting.PreserveAttribute]
public class Lua_PureMVC_Patterns_SimpleCommand : SLua.LuaObject {
	public Lua_PureMVC_Patterns_SimpleCommand() {}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int constructor(System.IntPtr l) {
		try {
			PureMVC.Patterns.SimpleCommand o = new PureMVC.Patterns.SimpleCommand();
			// Two values go back, true first and then the new command, which is why the count
			// returned is 2.
			SLua.LuaObject.pushValue(l, true);
			SLua.LuaObject.pushValue(l, o);
			return 2;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
	[UnityEngine.Scripting.PreserveAttribute]
	public static int Execute(System.IntPtr l) {
		try {
			PureMVC.Patterns.SimpleCommand self = (PureMVC.Patterns.SimpleCommand)SLua.LuaObject.checkSelf(l);
			PureMVC.Interfaces.INotification a1;
			// Stack slot 1 holds the receiver read by checkSelf, so the notification argument is
			// read from slot 2.
			SLua.LuaObject.checkType<PureMVC.Interfaces.INotification>(l, 2, out a1);
			self.Execute(a1);
			SLua.LuaObject.pushValue(l, true);
			return 1;
		} catch(System.Exception e) {
			return SLua.LuaObject.error(l, e);
		}
	}
	[UnityEngine.Scripting.PreserveAttribute]
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l, "PureMVC.Patterns.SimpleCommand");
		SLua.LuaObject.addMember(l, Execute);
		SLua.LuaObject.createTypeMetatable(l, constructor, typeof(PureMVC.Patterns.SimpleCommand), typeof(PureMVC.Patterns.Notifier));
	}
}
