// Replaces SLua's API over KeraLua: LuaObject, what the generated bindings call to register types and move values.
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    public class LuaObject
    {
        // Native entry points stay referenced here so the GC never frees a callback Lua holds.
        static readonly Dictionary<LuaCSFunction, KeraLua.LuaFunction> natives = new Dictionary<LuaCSFunction, KeraLua.LuaFunction>();

        internal static KeraLua.LuaFunction native(LuaCSFunction f)
        {
            KeraLua.LuaFunction n;
            if (!natives.TryGetValue(f, out n))
            {
                n = new KeraLua.LuaFunction(f.Invoke);
                natives[f] = n;
            }
            return n;
        }

        static Lua K(IntPtr l) { return LuaDLL.K(l); }

        // ---- registration ----

        public static void getTypeTable(IntPtr l, string name)
        {
            LuaState st = LuaState.get(l);
            st.pendingName = name;
            st.pending = new Dictionary<string, LuaCSFunction>[6];
            for (int i = 0; i < 6; i++) st.pending[i] = new Dictionary<string, LuaCSFunction>();
            pushPath(l, name);
        }

        public static void getEnumTable(IntPtr l, string name)
        {
            LuaState st = LuaState.get(l);
            pushPath(l, name);
            Type t = LuaReflect.findType(name);
            if (t == null) return;
            Lua k = K(l);
            st.pushHelper(k, "enum");
            k.PushCopy(-2);
            k.PushInteger(st.typeId(t));
            k.PushString(name);
            LuaState.call(k, 3, 0);
        }

        static void pushPath(IntPtr l, string name)
        {
            Lua k = K(l);
            LuaState.get(l).pushHelper(k, "path");
            k.PushString(name);
            LuaState.call(k, 1, 1);
        }

        // A function named x_s is static (x on the type table); any other is an instance method.
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            string name = func.Method.Name;
            bool stat = name.EndsWith("_s");
            LuaState.get(l).pending[stat ? 3 : 0][stat ? name.Substring(0, name.Length - 2) : name] = func;
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            var p = LuaState.get(l).pending;
            int b = instance ? 0 : 3;
            if (get != null) p[b + 1][name] = get;
            if (set != null) p[b + 2][name] = set;
        }

        // An enum value on the table getEnumTable left on the stack.
        public static void addMember(IntPtr l, int v, string name)
        {
            Lua k = K(l);
            k.PushString(name);
            k.PushInteger(v);
            k.RawSet(-3);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            LuaState.get(l).createClass(K(l), con, self, parent);
        }

        // ---- results ----

        public static int error(IntPtr l, Exception e)
        {
            while (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return error(l, e is LuaException ? e.Message : e.ToString());
        }

        public static int error(IntPtr l, string err)
        {
            Lua k = K(l);
            k.PushBoolean(false);
            k.PushString(err);
            return 2;
        }

        public static void pushValue(IntPtr l, object o) { pushVar(l, o); }

        public static void pushEnum(IntPtr l, int e) { K(l).PushInteger(e); }

        // Whole numbers go to Lua as integers, so "n" .. 3 reads "n3" as it did in SLua's Lua.
        static void pushNumber(Lua k, double d)
        {
            if (d == Math.Floor(d) && Math.Abs(d) < 9007199254740992.0) k.PushInteger((long)d);
            else k.PushNumber(d);
        }

        internal static void pushVar(IntPtr l, object o)
        {
            Lua k = K(l);
            switch (o)
            {
                case null: k.PushNil(); return;
                case string s: k.PushString(s); return;
                case bool b: k.PushBoolean(b); return;
                case int i: k.PushInteger(i); return;
                case long n: k.PushInteger(n); return;
                case double d: pushNumber(k, d); return;
                case float f: pushNumber(k, f); return;
                case Enum e: k.PushInteger(Convert.ToInt64(e)); return;
                case LuaVar v:
                    if (v.state.closed || v.valueref == 0 || v.state != LuaState.get(l)) k.PushNil();
                    else v.push(k);
                    return;
                case UnityEngine.Object u when u == null: k.PushNil(); return;
            }
            if (o is char c) k.PushInteger(c);
            else if (o.GetType().IsPrimitive || o is decimal) pushNumber(k, Convert.ToDouble(o));
            else LuaState.get(l).pushObject(k, o);
        }

        // ---- arguments ----

        public static object checkSelf(IntPtr l)
        {
            object o = LuaState.get(l).objectAt(K(l), 1);
            if (o == null) throw new LuaException("arg 1 expect self, got " + typeName(K(l), 1));
            return o;
        }

        public static bool checkType<T>(IntPtr l, int p, out T v) { v = (T)checkVar(l, p, typeof(T)); return true; }

        public static bool checkEnum<T>(IntPtr l, int p, out T o) where T : struct
        {
            // SLua reads an enum argument only as an integer. This stub goes through checkVar,
            // which also accepts a numeric string or the member's name as a string (via
            // Enum.Parse), and throws LuaException for anything else.
            o = (T)checkVar(l, p, typeof(T));
            return true;
        }

        public static bool checkArray<T>(IntPtr l, int p, out T[] ta)
        {
            ta = (T[])checkVar(l, p, typeof(T[]));
            return true;
        }

        // Arguments p..top as an array (a single table argument is taken as the array).
        public static bool checkParams<T>(IntPtr l, int p, out T[] pars)
        {
            Lua k = K(l);
            int top = k.GetTop();
            if (top == p && k.Type(p) == LuaType.Table && score(k, p, typeof(T)) < 2)
                return checkArray(l, p, out pars);
            pars = new T[Math.Max(0, top - p + 1)];
            for (int i = p; i <= top; i++) pars[i - p] = (T)checkVar(l, i, typeof(T));
            return true;
        }

        // 0: a function (or nil) to assign; 1: {"+=", f} to add; 2: {"-=", f} to remove.
        public static int checkDelegate<T>(IntPtr l, int p, out T ua)
        {
            Delegate d;
            int op = delegateArg(l, p, typeof(T), out d);
            ua = (T)(object)d;
            return op;
        }

        public static bool matchType(IntPtr l, int total, int from, params Type[] t)
        {
            if (total - from + 1 != t.Length) return false;
            for (int i = 0; i < t.Length; i++)
                if (score(K(l), from + i, t[i]) == 0) return false;
            return true;
        }

        // ---- conversion ----

        internal static string typeName(Lua k, int p)
        {
            object o = k.Type(p) == LuaType.UserData ? LuaState.get(k.Handle).objectAt(k, p) : null;
            return o != null ? o.GetType().Name : k.TypeName(k.Type(p));
        }

        // The natural C# value: bool, double, string, LuaTable, LuaFunction or the object itself.
        internal static object checkVar(IntPtr l, int p)
        {
            Lua k = K(l);
            switch (k.Type(p))
            {
                case LuaType.Boolean: return k.ToBoolean(p);
                case LuaType.Number: return k.ToNumber(p);
                case LuaType.String: return k.ToString(p, false);
                case LuaType.Table: return new LuaTable(l, p);
                case LuaType.Function: return new LuaFunction(l, p);
                case LuaType.UserData: return LuaState.get(l).objectAt(k, p);
                default: return null;
            }
        }

        static bool numeric(Type t)
        {
            return (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr)) || t == typeof(decimal) || t.IsEnum;
        }

        internal static object checkVar(IntPtr l, int p, Type t)
        {
            if (t == typeof(object)) return checkVar(l, p);
            Lua k = K(l);
            p = k.AbsIndex(p);
            LuaType lt = k.Type(p);
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (lt <= LuaType.Nil) return null;
                t = u;
            }
            if (t == typeof(bool)) return k.ToBoolean(p);
            if (numeric(t) && (lt == LuaType.Number || (lt == LuaType.String && k.IsNumber(p))))
            {
                double d = k.ToNumber(p);
                if (t == typeof(double)) return d;
                if (t == typeof(float)) return (float)d;
                if (t == typeof(decimal)) return (decimal)d;
                long n = k.IsInteger(p) ? k.ToInteger(p) : (long)d;
                return t.IsEnum ? Enum.ToObject(t, n) : Convert.ChangeType(n, t);
            }
            switch (lt)
            {
                case LuaType.None:
                case LuaType.Nil:
                    if (!t.IsValueType) return null;
                    break;
                case LuaType.String:
                    if (t == typeof(string)) return k.ToString(p, false);
                    if (t.IsEnum) return Enum.Parse(t, k.ToString(p, false));
                    if (t == typeof(Type)) return LuaReflect.findType(k.ToString(p, false));
                    break;
                case LuaType.Number:
                    if (t == typeof(string))
                    {
                        k.PushCopy(p);
                        string s = k.ToString(-1, false);
                        k.Pop(1);
                        return s;
                    }
                    break;
                case LuaType.Table:
                    if (t == typeof(Type))
                    {
                        int id = LuaState.get(l).typeOfTable(k, p);
                        if (id > 0) return LuaState.get(l).types[id];
                    }
                    if (t.IsAssignableFrom(typeof(LuaTable))) return new LuaTable(l, p);
                    if (t.IsArray || isList(t)) return tableToList(l, p, t);
                    break;
                case LuaType.Function:
                    if (typeof(Delegate).IsAssignableFrom(t)) return LuaReflect.makeDelegate(l, p, t);
                    if (t.IsAssignableFrom(typeof(LuaFunction))) return new LuaFunction(l, p);
                    break;
                case LuaType.UserData:
                    object o = LuaState.get(l).objectAt(k, p);
                    if (t.IsInstanceOfType(o)) return o;
                    break;
            }
            throw new LuaException(t.Name + " expected, got " + typeName(k, p));
        }

        static bool isList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static object tableToList(IntPtr l, int p, Type t)
        {
            Lua k = K(l);
            Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            int n = k.RawLen(p);
            IList list = t.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(t);
            for (int i = 1; i <= n; i++)
            {
                k.RawGetInteger(p, i);
                object v = checkVar(l, k.GetTop(), et);
                k.Pop(1);
                if (t.IsArray) list[i - 1] = v;
                else list.Add(v);
            }
            return list;
        }

        internal static int delegateArg(IntPtr l, int p, Type t, out Delegate d)
        {
            Lua k = K(l);
            p = k.AbsIndex(p);
            if (k.Type(p) != LuaType.Table)
            {
                d = (Delegate)checkVar(l, p, t);
                return 0;
            }
            k.RawGetInteger(p, 1);
            string op = k.ToString(-1, false);
            k.RawGetInteger(p, 2);
            d = (Delegate)checkVar(l, k.GetTop(), t);
            k.Pop(2);
            if (op == "+=") return 1;
            if (op == "-=") return 2;
            throw new LuaException("delegate op must be \"+=\" or \"-=\"");
        }

        // How well the Lua value at p fits type t: 0 not at all, higher is closer.
        internal static int score(Lua k, int p, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            if (t == typeof(object)) return 1;
            LuaType lt = k.Type(p);
            Type u = Nullable.GetUnderlyingType(t);
            if (u != null)
            {
                if (lt <= LuaType.Nil) return 2;
                t = u;
            }
            switch (lt)
            {
                case LuaType.None:
                case LuaType.Nil: return t.IsValueType ? 0 : 1;
                case LuaType.Boolean: return t == typeof(bool) ? 3 : 0;
                case LuaType.Number:
                    if (t == typeof(string)) return 1;
                    if (!numeric(t)) return 0;
                    if (k.IsInteger(p)) return t == typeof(int) ? 5 : t == typeof(long) || t == typeof(double) ? 4 : t == typeof(float) || t.IsEnum ? 3 : 2;
                    return t == typeof(double) ? 5 : t == typeof(float) ? 4 : t.IsEnum ? 0 : 1;
                case LuaType.String: return t == typeof(string) ? 3 : t == typeof(Type) || t.IsEnum ? 1 : 0;
                case LuaType.Table:
                    if (t == typeof(Type)) return LuaState.get(k.Handle).typeOfTable(k, p) > 0 ? 3 : 0;
                    if (t.IsAssignableFrom(typeof(LuaTable))) return 2;
                    return t.IsArray || isList(t) ? 1 : 0;
                case LuaType.Function:
                    return typeof(Delegate).IsAssignableFrom(t) ? 3 : t.IsAssignableFrom(typeof(LuaFunction)) ? 2 : 0;
                case LuaType.UserData:
                    object o = LuaState.get(k.Handle).objectAt(k, p);
                    if (o == null) return 0;
                    return o.GetType() == t ? 4 : t.IsInstanceOfType(o) ? 3 : 0;
            }
            return 0;
        }

        // For a delegate's result or a Lua value read as object: the value as type t.
        internal static object changeType(object o, Type t)
        {
            if (o == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(o)) return o;
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(o));
            if (o is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(o, t);
            return o;
        }
    }
}
