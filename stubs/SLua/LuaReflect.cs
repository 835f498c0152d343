// Replaces SLua's API over KeraLua: members no binding lists, reached by reflection, and Lua functions as delegates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;

namespace SLua
{
    static class LuaReflect
    {
        // The C# side of the Lua functions in LuaState's boot script.
        internal static readonly Dictionary<string, LuaCSFunction> Entries = new Dictionary<string, LuaCSFunction>
        {
            { "rget", rget }, { "rset", rset }, { "sget", sget }, { "sset", sset }, { "rnew", rnew },
            { "gc", gc }, { "tostr", tostr }, { "eq", eq }, { "dcall", dcall }, { "resolve", resolve }, { "load", load }, { "log", log },
        };
        static readonly LuaCSFunction callMethodF = callMethod, callStaticF = callStatic;

        static Lua K(IntPtr l) { return LuaDLL.K(l); }

        // ---- type names ----

        static Dictionary<string, Type> byName, byShort;
        static HashSet<string> namespaces;
        static int assemblyCount;

        static void index()
        {
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            if (byName != null && asms.Length == assemblyCount) return;
            assemblyCount = asms.Length;
            byName = new Dictionary<string, Type>();
            byShort = new Dictionary<string, Type>();
            namespaces = new HashSet<string>();
            foreach (Assembly a in asms)
            {
                Type[] ts;
                try { ts = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                foreach (Type t in ts)
                {
                    if (t.FullName == null || t.FullName.IndexOfAny(new[] { '`', '<' }) >= 0) continue;
                    string n = t.FullName.Replace('+', '.');
                    if (!byName.ContainsKey(n)) byName[n] = t;
                    byShort[t.Name] = byShort.ContainsKey(t.Name) ? null : t;
                    for (string ns = t.Namespace; !string.IsNullOrEmpty(ns); ns = ns.LastIndexOf('.') > 0 ? ns.Substring(0, ns.LastIndexOf('.')) : null)
                        namespaces.Add(ns);
                }
            }
        }

        // A type by dotted full name ("UI.UIDialog.DialogType"), else by unique short name.
        internal static Type findType(string name)
        {
            index();
            Type t;
            if (byName.TryGetValue(name, out t) || (byShort.TryGetValue(name, out t) && t != null)) return t;
            return null;
        }

        static int resolve(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                string name = k.ToString(1, false);
                LuaObject.pushValue(l, true);
                index();
                Type t;
                if (byName.TryGetValue(name, out t)) LuaState.get(l).pushTypeTable(k, t);
                else if (namespaces.Contains(name))
                {
                    LuaState.get(l).pushHelper(k, "ns");
                    k.PushString(name);
                    LuaState.call(k, 1, 1);
                }
                else k.PushNil();
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // ---- members ----

        static readonly Dictionary<(Type, string, bool), object> members = new Dictionary<(Type, string, bool), object>();

        // MethodBase[] for a method group, FieldInfo, PropertyInfo, EventInfo, a nested Type, or null.
        static object member(Type t, string name, bool isStatic)
        {
            var key = (t, name, isStatic);
            object m;
            if (members.TryGetValue(key, out m)) return m;
            BindingFlags f = BindingFlags.Public | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            MethodBase[] ms = name == ".ctor" ? t.GetConstructors()
                : t.GetMethods(f).Where(x => x.Name == name && !x.IsGenericMethodDefinition && !x.IsSpecialName).ToArray();
            if (ms.Length > 0) m = ms;
            else m = (object)t.GetField(name, f)
                ?? (object)t.GetProperties(f).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0)
                ?? (object)t.GetEvent(name, f)
                ?? (isStatic ? t.GetNestedType(name, BindingFlags.Public) : null);
            members[key] = m;
            return m;
        }

        static object getValue(object m, object target)
        {
            if (m is FieldInfo fi) return fi.GetValue(target);
            if (m is PropertyInfo pi) return pi.GetValue(target);
            return null;
        }

        static void setValue(IntPtr l, object m, object target, int p)
        {
            Type mt = m is FieldInfo fi ? fi.FieldType : m is PropertyInfo pi ? pi.PropertyType : m is EventInfo ev ? ev.EventHandlerType : null;
            if (mt == null) throw new LuaException("can not set that member");
            if (!typeof(Delegate).IsAssignableFrom(mt))
            {
                set(m, target, LuaObject.checkVar(l, p, mt));
                return;
            }
            Delegate d;
            int op = LuaObject.delegateArg(l, p, mt, out d);
            if (m is EventInfo e)
            {
                if (op == 2) e.RemoveEventHandler(target, d);
                else e.AddEventHandler(target, d);
                return;
            }
            if (op == 1) d = Delegate.Combine((Delegate)getValue(m, target), d);
            else if (op == 2) d = Delegate.Remove((Delegate)getValue(m, target), d);
            set(m, target, d);
        }

        static void set(object m, object target, object v)
        {
            if (m is FieldInfo fi) fi.SetValue(target, v);
            else ((PropertyInfo)m).SetValue(target, v);
        }

        // u[k] on an object: `true, isMethod, value`; a method comes as a closure Lua wraps and caches.
        static int rget(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                object o = LuaObject.checkSelf(l);
                LuaObject.pushValue(l, true);
                if (k.Type(2) == LuaType.String)
                {
                    string name = k.ToString(2, false);
                    object m = member(o.GetType(), name, false);
                    if (m is MethodBase[])
                    {
                        k.PushBoolean(true);
                        k.PushString(name);
                        k.PushCClosure(LuaObject.native(callMethodF), 1);
                        return 3;
                    }
                    k.PushBoolean(false);
                    if (m == null && o is IDictionary) LuaObject.pushVar(l, item(l, o, null));
                    else LuaObject.pushVar(l, getValue(m, o));
                    return 3;
                }
                k.PushBoolean(false);
                LuaObject.pushVar(l, item(l, o, null));
                return 3;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int rset(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                object o = LuaObject.checkSelf(l);
                object m = k.Type(2) == LuaType.String ? member(o.GetType(), k.ToString(2, false), false) : null;
                if (m != null) setValue(l, m, o, 3);
                else if (o is IList || o is IDictionary) item(l, o, new object());
                else throw new LuaException("no member " + k.ToString(2, false) + " on " + o.GetType().Name);
                LuaObject.pushValue(l, true);
                return 1;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // o[key at 2] of a list (0-based) or dictionary; with set != null, stores the value at 3 instead.
        static object item(IntPtr l, object o, object set)
        {
            Type kt = typeof(object), vt = typeof(object);
            foreach (Type i in o.GetType().GetInterfaces())
                if (i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IDictionary<,>) || i.GetGenericTypeDefinition() == typeof(IList<>)))
                {
                    Type[] a = i.GetGenericArguments();
                    if (a.Length == 2) { kt = a[0]; vt = a[1]; }
                    else { kt = typeof(int); vt = a[0]; }
                }
            object key = LuaObject.checkVar(l, 2, o is IList ? typeof(int) : kt);
            if (o is IList list)
            {
                if (set == null) return list[(int)key];
                list[(int)key] = LuaObject.checkVar(l, 3, vt);
            }
            else if (o is IDictionary dict)
            {
                if (set == null) return dict.Contains(key) ? dict[key] : null;
                dict[key] = LuaObject.checkVar(l, 3, vt);
            }
            return null;
        }

        // T[k] on a type table: `true, kind, value`, kind 1 a static method closure, 2 a nested type table.
        static int sget(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                LuaState st = LuaState.get(l);
                Type t = st.types[(int)k.ToInteger(1)];
                LuaObject.pushValue(l, true);
                object m = k.Type(2) == LuaType.String ? member(t, k.ToString(2, false), true) : null;
                if (m is MethodBase[])
                {
                    k.PushInteger(1);
                    k.PushCopy(1);
                    k.PushCopy(2);
                    k.PushCClosure(LuaObject.native(callStaticF), 2);
                }
                else if (m is Type nested)
                {
                    k.PushInteger(2);
                    st.pushTypeTable(k, nested);
                }
                else
                {
                    k.PushNil();
                    LuaObject.pushVar(l, getValue(m, null));
                }
                return 3;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // `true, handled`; not handled lets Lua keep the value on the table itself.
        static int sset(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                Type t = LuaState.get(l).types[(int)k.ToInteger(1)];
                object m = k.Type(2) == LuaType.String ? member(t, k.ToString(2, false), true) : null;
                bool handled = m is FieldInfo || m is PropertyInfo || m is EventInfo;
                if (handled) setValue(l, m, null, 3);
                LuaObject.pushValue(l, true);
                LuaObject.pushValue(l, handled);
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // ---- calls ----

        static readonly Dictionary<MethodBase, (ParameterInfo[], bool)> sigs = new Dictionary<MethodBase, (ParameterInfo[], bool)>();

        // The parameters, and whether the last is a params array.
        static ParameterInfo[] sig(MethodBase m, out bool pa)
        {
            (ParameterInfo[], bool) s;
            if (!sigs.TryGetValue(m, out s))
            {
                ParameterInfo[] ps = m.GetParameters();
                s = (ps, ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false));
                sigs[m] = s;
            }
            pa = s.Item2;
            return s.Item1;
        }

        static int fit(Lua k, MethodBase m, int first, int argc)
        {
            bool pa;
            ParameterInfo[] ps = sig(m, out pa);
            int n = ps.Length, total = 1;
            if (argc > n && !pa) return 0;
            for (int i = 0; i < n; i++)
            {
                if (pa && i == n - 1)
                {
                    int s;
                    if (argc == n && (s = LuaObject.score(k, first + i, ps[i].ParameterType)) > 0) return total + s;
                    Type et = ps[i].ParameterType.GetElementType();
                    for (int j = i; j < argc; j++)
                    {
                        if ((s = LuaObject.score(k, first + j, et)) == 0) return 0;
                        total += s;
                    }
                    return total;
                }
                if (i >= argc)
                {
                    if (!ps[i].IsOptional) return 0;
                    continue;
                }
                int sc = LuaObject.score(k, first + i, ps[i].ParameterType);
                if (sc == 0) return 0;
                total += sc;
            }
            return total;
        }

        static object invoke(IntPtr l, IEnumerable<MethodBase> ms, object self, int first, string name, out bool isVoid)
        {
            Lua k = K(l);
            int argc = k.GetTop() - first + 1, best = 0;
            MethodBase m = null;
            foreach (MethodBase c in ms)
            {
                int s = fit(k, c, first, argc);
                if (s > best) { best = s; m = c; }
            }
            if (m == null) throw new LuaException("no overload of " + name + " takes these " + argc + " argument(s)");
            bool pa;
            ParameterInfo[] ps = sig(m, out pa);
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (pt.IsByRef) pt = pt.GetElementType();
                if (pa && i == ps.Length - 1 && !(argc == ps.Length && LuaObject.score(k, first + i, pt) > 0))
                {
                    Array a = Array.CreateInstance(pt.GetElementType(), Math.Max(0, argc - i));
                    for (int j = 0; j < a.Length; j++) a.SetValue(LuaObject.checkVar(l, first + i + j, pt.GetElementType()), j);
                    args[i] = a;
                }
                else args[i] = i < argc ? LuaObject.checkVar(l, first + i, pt) : Type.Missing;
            }
            isVoid = m is MethodInfo mi && mi.ReturnType == typeof(void);
            if (m is ConstructorInfo ci) return ci.Invoke(args);
            return m.Invoke(self, args);
        }

        static int pushResult(IntPtr l, object r, bool isVoid)
        {
            LuaObject.pushValue(l, true);
            if (isVoid) return 1;
            LuaObject.pushVar(l, r);
            return 2;
        }

        static int callMethod(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                string name = k.ToString(Lua.UpValueIndex(1), false);
                object self = LuaObject.checkSelf(l);
                bool v;
                object r = invoke(l, (MethodBase[])member(self.GetType(), name, false), self, 2, name, out v);
                return pushResult(l, r, v);
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int callStatic(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                Type t = LuaState.get(l).types[(int)k.ToInteger(Lua.UpValueIndex(1))];
                string name = k.ToString(Lua.UpValueIndex(2), false);
                bool v;
                object r = invoke(l, (MethodBase[])member(t, name, true), null, 1, name, out v);
                return pushResult(l, r, v);
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // T(...) for a type no binding constructs: a public constructor picked by the arguments.
        static int rnew(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                LuaState st = LuaState.get(l);
                Type t = st.types[st.typeOfTable(k, 1)];
                bool v;
                object o = t.IsValueType && k.GetTop() == 1 ? Activator.CreateInstance(t) : invoke(l, (MethodBase[])member(t, ".ctor", false), null, 2, t.Name, out v);
                LuaObject.pushValue(l, true);
                LuaObject.pushVar(l, o);
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // ---- metamethods and services ----

        static int gc(IntPtr l)
        {
            try { LuaState.get(l).freeObject(Marshal.ReadInt32(K(l).ToUserData(1))); }
            catch (Exception) { }
            return 0;
        }

        static int tostr(IntPtr l)
        {
            try
            {
                object o = LuaObject.checkSelf(l);
                LuaObject.pushValue(l, true);
                LuaObject.pushValue(l, o.ToString());
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // d(...) on a C# delegate.
        static int dcall(IntPtr l)
        {
            try
            {
                Delegate d = LuaObject.checkSelf(l) as Delegate;
                if (d == null) throw new LuaException("attempt to call a " + LuaObject.typeName(K(l), 1));
                ParameterInfo[] ps = d.GetType().GetMethod("Invoke").GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++) args[i] = LuaObject.checkVar(l, i + 2, ps[i].ParameterType);
                object r = d.DynamicInvoke(args);
                return pushResult(l, r, d.GetType().GetMethod("Invoke").ReturnType == typeof(void));
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int eq(IntPtr l)
        {
            try
            {
                LuaState st = LuaState.get(l);
                LuaObject.pushValue(l, true);
                LuaObject.pushValue(l, Equals(st.objectAt(K(l), 1), st.objectAt(K(l), 2)));
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int load(IntPtr l)
        {
            try
            {
                Lua k = K(l);
                LuaState st = LuaState.get(l);
                byte[] code = st.loaderDelegate == null ? null : st.loaderDelegate(k.ToString(1, false));
                LuaObject.pushValue(l, true);
                if (code == null) k.PushNil();
                else k.PushBuffer(code);
                return 2;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        static int log(IntPtr l)
        {
            try
            {
                UnityEngine.Debug.Log(K(l).ToString(1, false));
                LuaObject.pushValue(l, true);
                return 1;
            }
            catch (Exception e) { return LuaObject.error(l, e); }
        }

        // ---- delegates ----

        static readonly Dictionary<Type, Func<LuaFunction, Delegate>> factories = new Dictionary<Type, Func<LuaFunction, Delegate>>();
        static readonly MethodInfo callM = typeof(LuaFunction).GetMethod("call");
        static readonly MethodInfo changeM = typeof(LuaObject).GetMethod("changeType", BindingFlags.Static | BindingFlags.NonPublic);

        // The delegate of type t that calls the Lua function at p; one per function and type while it lives,
        // so `-=` finds what `+=` added.
        internal static Delegate makeDelegate(IntPtr l, int p, Type t)
        {
            LuaState st = LuaState.get(l);
            var key = (K(l).ToPointer(p), t);
            WeakReference<Delegate> w;
            Delegate d;
            if (st.delegates.TryGetValue(key, out w) && w.TryGetTarget(out d)) return d;
            Func<LuaFunction, Delegate> make;
            if (!factories.TryGetValue(t, out make))
            {
                MethodInfo inv = t.GetMethod("Invoke");
                ParameterExpression[] ps = inv.GetParameters().Select(x => Expression.Parameter(x.ParameterType)).ToArray();
                ParameterExpression fp = Expression.Parameter(typeof(LuaFunction));
                Expression body = Expression.Call(fp, callM, Expression.NewArrayInit(typeof(object), ps.Select(x => Expression.Convert(x, typeof(object)))));
                if (inv.ReturnType != typeof(void))
                    body = Expression.Convert(Expression.Call(changeM, body, Expression.Constant(inv.ReturnType, typeof(Type))), inv.ReturnType);
                make = Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Lambda(t, body, ps), fp).Compile();
                factories[t] = make;
            }
            d = make(new LuaFunction(l, p));
            if (st.delegates.Count >= st.delegatePrune)
            {
                foreach (var kv in st.delegates.Where(x => !x.Value.TryGetTarget(out _)).ToList()) st.delegates.Remove(kv.Key);
                st.delegatePrune = st.delegates.Count * 2 + 64;
            }
            st.delegates[key] = new WeakReference<Delegate>(d);
            return d;
        }
    }
}
