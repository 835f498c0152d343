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
        // Every entry answers `true, results...` or, for any exception, `false, message`.
        static LuaCSFunction guard(Func<IntPtr, Lua, int> f)
        {
            return l =>
            {
                try { return f(l, LuaDLL.K(l)); }
                catch (Exception e) { return LuaObject.error(l, e); }
            };
        }

        // The C# side of the functions LuaState's boot script uses.
        internal static readonly Dictionary<string, LuaCSFunction> Entries = new Dictionary<string, LuaCSFunction>
        {
            { "rget", guard(rget) }, { "rset", guard(rset) }, { "sget", guard(sget) }, { "sset", guard(sset) },
            { "rnew", guard(rnew) }, { "tostr", guard(tostr) }, { "eq", guard(eq) },
            { "resolve", guard(resolve) }, { "load", guard(load) }, { "log", guard(log) }, { "gc", gc },
        };
        static readonly LuaCSFunction callMethodF = guard(callMethod), callStaticF = guard(callStatic);

        static int ok(IntPtr l, object v) { LuaObject.pushValue(l, true); LuaObject.pushVar(l, v); return 2; }
        static int done(IntPtr l) { LuaObject.pushValue(l, true); return 1; }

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
                    for (string ns = t.Namespace; !string.IsNullOrEmpty(ns); ns = ns.Contains('.') ? ns.Substring(0, ns.LastIndexOf('.')) : null)
                        namespaces.Add(ns);
                }
            }
        }

        // A type by dotted full name ("UI.UIDialog.DialogType"), else by unique short name.
        internal static Type findType(string name)
        {
            index();
            Type t;
            return byName.TryGetValue(name, out t) || (byShort.TryGetValue(name, out t) && t != null) ? t : null;
        }

        // A dotted name a namespace table lacks: a type table, a namespace table, or nil.
        static int resolve(IntPtr l, Lua k)
        {
            string name = k.ToString(1, false);
            LuaState st = LuaState.get(l);
            LuaObject.pushValue(l, true);
            index();
            Type t;
            if (byName.TryGetValue(name, out t)) st.pushTypeTable(k, t);
            else if (!namespaces.Contains(name)) k.PushNil();
            else
            {
                st.pushHelper(k, "ns");
                k.PushString(name);
                LuaState.call(k, 1, 1);
            }
            return 2;
        }

        // ---- members ----

        static readonly Dictionary<(Type, string, bool), object> members = new Dictionary<(Type, string, bool), object>();

        // MethodBase[] for a method group (".ctor": the constructors), FieldInfo, PropertyInfo, a nested Type, or null.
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
                ?? (isStatic ? t.GetNestedType(name, BindingFlags.Public) : null);
            return members[key] = m;
        }

        static object getValue(object m, object target)
        {
            return m is FieldInfo fi ? fi.GetValue(target) : m is PropertyInfo pi ? pi.GetValue(target) : null;
        }

        // target.m = the value at p; a delegate member also takes {"+=", f} and {"-=", f}.
        static void setValue(IntPtr l, object m, object target, int p)
        {
            FieldInfo fi = m as FieldInfo;
            PropertyInfo pi = m as PropertyInfo;
            Type mt = fi != null ? fi.FieldType : pi != null ? pi.PropertyType : null;
            if (mt == null) throw new LuaException("can not set that member");
            object v;
            if (typeof(Delegate).IsAssignableFrom(mt))
            {
                Delegate d;
                int op = LuaObject.delegateArg(l, p, mt, out d);
                v = op == 1 ? Delegate.Combine((Delegate)getValue(m, target), d) : op == 2 ? Delegate.Remove((Delegate)getValue(m, target), d) : d;
            }
            else v = LuaObject.checkVar(l, p, mt);
            if (fi != null) fi.SetValue(target, v);
            else pi.SetValue(target, v);
        }

        // o[key at 2] of a list (0-based) or dictionary; with set, stores the value at 3 instead.
        static object item(IntPtr l, object o, bool set)
        {
            Type kt = typeof(object), vt = typeof(object);
            foreach (Type i in o.GetType().GetInterfaces())
            {
                if (!i.IsGenericType) continue;
                Type g = i.GetGenericTypeDefinition();
                Type[] a = i.GetGenericArguments();
                if (g == typeof(IDictionary<,>)) { kt = a[0]; vt = a[1]; }
                else if (g == typeof(IList<>)) vt = a[0];
            }
            IList list = o as IList;
            IDictionary dict = o as IDictionary;
            object key = LuaObject.checkVar(l, 2, list != null ? typeof(int) : kt);
            if (list != null && set) list[(int)key] = LuaObject.checkVar(l, 3, vt);
            else if (list != null) return list[(int)key];
            else if (dict != null && set) dict[key] = LuaObject.checkVar(l, 3, vt);
            else if (dict != null) return dict.Contains(key) ? dict[key] : null;
            return null;
        }

        // u[k] on an object: `true, isMethod, value`; a method comes as a closure that Lua wraps and caches.
        static int rget(IntPtr l, Lua k)
        {
            object o = LuaObject.checkSelf(l);
            LuaObject.pushValue(l, true);
            object m = k.Type(2) == LuaType.String ? member(o.GetType(), k.ToString(2, false), false) : null;
            k.PushBoolean(m is MethodBase[]);
            if (m is MethodBase[])
            {
                k.PushCopy(2);
                k.PushCClosure(LuaObject.native(callMethodF), 1);
            }
            else LuaObject.pushVar(l, m == null && (k.Type(2) != LuaType.String || o is IDictionary) ? item(l, o, false) : getValue(m, o));
            return 3;
        }

        static int rset(IntPtr l, Lua k)
        {
            object o = LuaObject.checkSelf(l);
            object m = k.Type(2) == LuaType.String ? member(o.GetType(), k.ToString(2, false), false) : null;
            if (m != null) setValue(l, m, o, 3);
            else if (o is IList || o is IDictionary) item(l, o, true);
            else throw new LuaException("no member " + k.ToString(2, false) + " on " + o.GetType().Name);
            return done(l);
        }

        // T[k] on a type table: `true, kind, value`, kind 1 a static method closure, 2 a nested type table.
        static int sget(IntPtr l, Lua k)
        {
            LuaState st = LuaState.get(l);
            object m = k.Type(2) == LuaType.String ? member(st.types[(int)k.ToInteger(1)], k.ToString(2, false), true) : null;
            LuaObject.pushValue(l, true);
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

        // `true, handled`; when not handled Lua keeps the value on the type table itself.
        static int sset(IntPtr l, Lua k)
        {
            object m = k.Type(2) == LuaType.String ? member(LuaState.get(l).types[(int)k.ToInteger(1)], k.ToString(2, false), true) : null;
            bool handled = m is FieldInfo || m is PropertyInfo;
            if (handled) setValue(l, m, null, 3);
            return ok(l, handled);
        }

        // ---- calls ----

        // The parameters, and whether the last is a params array.
        static ParameterInfo[] sig(MethodBase m, out bool pa)
        {
            ParameterInfo[] ps = m.GetParameters();
            pa = ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute), false);
            return ps;
        }

        // Whether the single value at p is the params array itself; a value that fits the
        // element type better goes in as a one-item array.
        static bool whole(Lua k, int p, Type array)
        {
            int s = LuaObject.score(k, p, array);
            return s > 0 && s >= LuaObject.score(k, p, array.GetElementType());
        }

        // How well arguments first..first+argc-1 fit m; 0 when they do not.
        static int fit(Lua k, MethodBase m, int first, int argc)
        {
            bool pa;
            ParameterInfo[] ps = sig(m, out pa);
            int n = ps.Length, total = 1, s;
            if (argc > n && !pa) return 0;
            for (int i = 0; i < n; i++)
            {
                if (pa && i == n - 1)
                {
                    if (argc == n && whole(k, first + i, ps[i].ParameterType)) return total + LuaObject.score(k, first + i, ps[i].ParameterType);
                    for (int j = i; j < argc; j++)
                    {
                        if ((s = LuaObject.score(k, first + j, ps[i].ParameterType.GetElementType())) == 0) return 0;
                        total += s;
                    }
                    return total;
                }
                if (i >= argc)
                {
                    if (!ps[i].IsOptional) return 0;
                    continue;
                }
                if ((s = LuaObject.score(k, first + i, ps[i].ParameterType)) == 0) return 0;
                total += s;
            }
            return total;
        }

        // Calls the best fitting of ms with the arguments from first on; pushes `true[, result]`.
        static int invoke(IntPtr l, Lua k, MethodBase[] ms, object self, int first, string name)
        {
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
                if (pa && i == ps.Length - 1 && !(argc == ps.Length && whole(k, first + i, pt)))
                {
                    Array a = Array.CreateInstance(pt.GetElementType(), Math.Max(0, argc - i));
                    for (int j = 0; j < a.Length; j++) a.SetValue(LuaObject.checkVar(l, first + i + j, pt.GetElementType()), j);
                    args[i] = a;
                }
                else args[i] = i < argc ? LuaObject.checkVar(l, first + i, pt) : Type.Missing;
            }
            if (m is ConstructorInfo ci) return ok(l, ci.Invoke(args));
            object r = m.Invoke(self, args);
            return ((MethodInfo)m).ReturnType == typeof(void) ? done(l) : ok(l, r);
        }

        static int callMethod(IntPtr l, Lua k)
        {
            string name = k.ToString(Lua.UpValueIndex(1), false);
            object self = LuaObject.checkSelf(l);
            return invoke(l, k, (MethodBase[])member(self.GetType(), name, false), self, 2, name);
        }

        static int callStatic(IntPtr l, Lua k)
        {
            string name = k.ToString(Lua.UpValueIndex(2), false);
            Type t = LuaState.get(l).types[(int)k.ToInteger(Lua.UpValueIndex(1))];
            return invoke(l, k, (MethodBase[])member(t, name, true), null, 1, name);
        }

        // T(...) for a type no binding constructs: a public constructor picked by the arguments.
        static int rnew(IntPtr l, Lua k)
        {
            LuaState st = LuaState.get(l);
            Type t = st.types[st.typeOfTable(k, 1)];
            if (t.IsValueType && k.GetTop() == 1) return ok(l, Activator.CreateInstance(t));
            return invoke(l, k, (MethodBase[])member(t, ".ctor", false), null, 2, t.Name);
        }

        // ---- metamethods and services ----

        static int gc(IntPtr l)
        {
            try { LuaState.get(l).freeObject(Marshal.ReadInt32(LuaDLL.K(l).ToUserData(1))); }
            catch (Exception) { }
            return 0;
        }

        static int tostr(IntPtr l, Lua k) { return ok(l, LuaObject.checkSelf(l).ToString()); }

        static int eq(IntPtr l, Lua k)
        {
            LuaState st = LuaState.get(l);
            return ok(l, Equals(st.objectAt(k, 1), st.objectAt(k, 2)));
        }

        // The bytes of module "a.b" from LuaState.loaderDelegate, as a Lua string, or nil.
        static int load(IntPtr l, Lua k)
        {
            LuaState st = LuaState.get(l);
            byte[] code = st.loaderDelegate == null ? null : st.loaderDelegate(k.ToString(1, false));
            LuaObject.pushValue(l, true);
            if (code == null) k.PushNil();
            else k.PushBuffer(code);
            return 2;
        }

        static int log(IntPtr l, Lua k)
        {
            UnityEngine.Debug.Log(k.ToString(1, false));
            return done(l);
        }

        // ---- delegates ----

        static readonly Dictionary<Type, Func<LuaFunction, Delegate>> factories = new Dictionary<Type, Func<LuaFunction, Delegate>>();

        // The delegate of type t that calls the Lua function at p; one per function and type while it
        // lives, so that `-=` removes what `+=` added.
        internal static Delegate makeDelegate(IntPtr l, int p, Type t)
        {
            LuaState st = LuaState.get(l);
            var key = (LuaDLL.K(l).ToPointer(p), t);
            WeakReference<Delegate> w;
            Delegate d;
            if (st.delegates.TryGetValue(key, out w) && w.TryGetTarget(out d)) return d;
            Func<LuaFunction, Delegate> make;
            if (!factories.TryGetValue(t, out make))
            {
                // f => (a, b, ...) => (R)changeType(f.call(a, b, ...), typeof(R))
                MethodInfo inv = t.GetMethod("Invoke");
                ParameterExpression[] ps = inv.GetParameters().Select(x => Expression.Parameter(x.ParameterType)).ToArray();
                ParameterExpression fp = Expression.Parameter(typeof(LuaFunction));
                Expression body = Expression.Call(fp, typeof(LuaFunction).GetMethod("call"),
                    Expression.NewArrayInit(typeof(object), ps.Select(x => Expression.Convert(x, typeof(object)))));
                if (inv.ReturnType != typeof(void))
                    body = Expression.Convert(Expression.Call(typeof(LuaObject).GetMethod("changeType", BindingFlags.Static | BindingFlags.NonPublic),
                        body, Expression.Constant(inv.ReturnType, typeof(Type))), inv.ReturnType);
                factories[t] = make = Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Lambda(t, body, ps), fp).Compile();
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
