// Replaces SLua's API over KeraLua: the raw Lua calls the bindings make, LuaCSFunction and the binding attributes.
using System;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace SLua
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LuaCSFunction(IntPtr l);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public class LuaBinderAttribute : Attribute
    {
        public LuaBinderAttribute(int order) { }
    }

    public class CustomLuaClassAttribute : Attribute { }

    public class StaticExportAttribute : Attribute { }

    public static class LuaDLL
    {
        static IntPtr lastPtr;
        static Lua last;

        // The KeraLua view of a state or thread pointer, strings as UTF-8.
        internal static Lua K(IntPtr l)
        {
            if (l != lastPtr || last == null)
            {
                last = Lua.FromIntPtr(l);
                last.Encoding = Encoding.UTF8;
                lastPtr = l;
            }
            return last;
        }

        internal static void Forget() { lastPtr = IntPtr.Zero; last = null; }

        public static int lua_gettop(IntPtr l) { return K(l).GetTop(); }
        public static void lua_pop(IntPtr l, int n) { K(l).Pop(n); }
        public static void lua_pushstring(IntPtr l, string s) { K(l).PushString(s); }
    }
}
