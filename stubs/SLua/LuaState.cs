// Replaces SLua's API over KeraLua: LuaState, one Lua 5.4 state with the class tables, object handles and type lookup.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace SLua
{
    class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    public class LuaState
    {
        // Lua side of the binding: every C# function answers `ok, ...`; wrap turns `false, msg` into a Lua error.
        const string Boot = @"
local S = ...
local type, rawget, rawset, getmetatable, setmetatable, error, pairs, gmatch, select, tostring =
      type, rawget, rawset, getmetatable, setmetatable, error, pairs, string.gmatch, select, tostring
local function chk(ok, ...) if ok then return ... end error((...), 2) end
local function wrap(f) return function(...) return chk(f(...)) end end
local rget, rset, sget, sset, rnew, resolve = wrap(S.rget), wrap(S.rset), wrap(S.sget), wrap(S.sset), wrap(S.rnew), wrap(S.resolve)
local tostr, eq, log, load_ = wrap(S.tostr), wrap(S.eq), wrap(S.log), wrap(S.load)
local H = {udcache = setmetatable({}, {__mode = 'v'})}
local function index(u, k)
  local mt = getmetatable(u)
  local m = mt
  repeat
    local v = m.methods[k]
    if v ~= nil then return v end
    v = m.getters[k]
    if v then return v(u) end
    m = m.base
  until not m
  local f, v = rget(u, k)
  if f then v = wrap(v); mt.methods[k] = v end
  return v
end
local function newindex(u, k, v)
  local m = getmetatable(u)
  repeat
    local s = m.setters[k]
    if s then return s(u, v) end
    m = m.base
  until not m
  rset(u, k, v)
end
local function sindex(t, k)
  local tm = getmetatable(t)
  local m = tm
  while m do
    local g = m.getters[k]
    if g then return g(t) end
    local b = m.base
    if not b then break end
    local v = rawget(b, k)
    if v ~= nil then return v end
    m = getmetatable(b)
  end
  local kind, v = sget(tm.__cstype, k)
  if kind == 1 then v = wrap(v) end
  if kind then rawset(t, k, v) end
  return v
end
local function snewindex(t, k, v)
  local m = getmetatable(t)
  while m do
    local s = m.setters[k]
    if s then return s(t, v) end
    local b = m.base
    m = b and getmetatable(b)
  end
  if not sset(getmetatable(t).__cstype, k, v) then rawset(t, k, v) end
end
function H.newmt(id, name, base)
  return {__index = index, __newindex = newindex, __gc = S.gc, __tostring = tostr, __eq = eq, __name = name,
          __cstype = id, base = base, methods = {}, getters = {}, setters = {}}
end
local function newtmt(id, base, ctor, name)
  return {__index = sindex, __newindex = snewindex, __name = name, __cstype = id, base = base, getters = {}, setters = {},
          __call = ctor or function() error(name .. ' can not be created from Lua', 2) end}
end
function H.class(tt, id, name, bmt, btt, ctor, ms, gs, ss, sms, sgs, sss)
  local mt = H.newmt(id, name, bmt)
  for k, f in pairs(ms) do mt.methods[k] = wrap(f) end
  for k, f in pairs(gs) do mt.getters[k] = wrap(f) end
  for k, f in pairs(ss) do mt.setters[k] = wrap(f) end
  for k, f in pairs(sms) do rawset(tt, k, wrap(f)) end
  local tm = newtmt(id, btt, ctor and wrap(ctor), name)
  for k, f in pairs(sgs) do tm.getters[k] = wrap(f) end
  for k, f in pairs(sss) do tm.setters[k] = wrap(f) end
  setmetatable(tt, tm)
  return mt
end
function H.tt(id, name) return setmetatable({}, newtmt(id, nil, rnew, name)) end
function H.enum(t, id, name) setmetatable(t, {__cstype = id, __name = name}) end
local names = setmetatable({}, {__mode = 'k'})
local nsmt = {__index = function(t, k)
  if type(k) ~= 'string' then return nil end
  local n = names[t]
  local v = resolve(n and n .. '.' .. k or k)
  if v ~= nil then rawset(t, k, v) end
  return v
end}
function H.ns(full) local t = setmetatable({}, nsmt); names[t] = full; return t end
function H.path(name)
  local t, full = _G
  for p in gmatch(name, '[^%.]+') do
    full = full and full .. '.' .. p or p
    local v = rawget(t, p)
    if v == nil then v = H.ns(full); rawset(t, p, v) end
    t = v
  end
  return t
end
function H.getpath(name)
  local v = _G
  for p in gmatch(name, '[^%.]+') do
    local ty = type(v)
    if ty ~= 'table' and ty ~= 'userdata' then return nil end
    v = v[p]
  end
  return v
end
function H.setglobal(name, val) _G[name] = val end
function H.get(t, k) return t[k] end
function H.set(t, k, v) t[k] = v end
function H.invoke(t, k, ...) return t[k](...) end
function H.traceback(m) return debug.traceback(tostring(m), 2) end
function print(...)
  local n, t = select('#', ...), {}
  for i = 1, n do t[i] = tostring((select(i, ...))) end
  log(table.concat(t, '\t'))
end
table.insert(package.searchers, 2, function(name)
  local path = 'lua/' .. name:gsub('%.', '/') .. '.lua'
  local code = load_(name)
  if not code then return '\n\tno file ' .. path .. ' through the loader' end
  local f, err = load(code, '@' .. path)
  if not f then error(err, 0) end
  return f, path
end)
setmetatable(_G, nsmt)
return H
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static IntPtr lastL;
        static LuaState lastS;

        internal Lua K;
        IntPtr handle;
        internal bool closed;
        int helpers, udcache, traceback;

        // Handles of C# objects held by Lua userdata (id -> object); reference types keep one userdata each.
        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> objIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        internal readonly List<Type> types = new List<Type> { null };
        readonly Dictionary<Type, int> typeIds = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> mtRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> ttRefs = new Dictionary<Type, int>();
        readonly HashSet<Type> registered = new HashSet<Type>();
        internal readonly Dictionary<(IntPtr, Type), WeakReference<Delegate>> delegates = new Dictionary<(IntPtr, Type), WeakReference<Delegate>>();
        internal int delegatePrune = 64;
        internal readonly ConcurrentQueue<int> unrefs = new ConcurrentQueue<int>();

        // Members collected between getTypeTable and createTypeMetatable: methods, getters, setters,
        // then static methods, getters, setters.
        internal string pendingName;
        internal Dictionary<string, LuaCSFunction>[] pending;

        // Reads module "a.b" (the bytes of lua/a/b.lua) for require; null when there is none.
        public Func<string, byte[]> loaderDelegate;
        // The message of the last Lua error raised in a call from C#.
        public string lastError;

        public IntPtr L { get { return handle; } }

        public LuaState()
        {
            K = new Lua(true);
            K.Encoding = Encoding.UTF8;
            handle = K.Handle;
            states[handle] = this;
            if (K.LoadString(Boot, "=slua") != LuaStatus.OK)
                throw new LuaException(K.ToString(-1, false));
            K.NewTable();
            foreach (var kv in LuaReflect.Entries)
            {
                K.PushCFunction(LuaObject.native(kv.Value));
                K.SetField(-2, kv.Key);
            }
            call(K, 1, 1);
            helpers = K.Ref(LuaRegistry.Index);
            pushHelper(K, "traceback");
            traceback = K.Ref(LuaRegistry.Index);
            pushHelper(K, "udcache");
            udcache = K.Ref(LuaRegistry.Index);
        }

        internal static LuaState get(IntPtr l)
        {
            if (l == lastL && lastS != null) return lastS;
            LuaState s;
            if (!states.TryGetValue(l, out s))
                states.TryGetValue(LuaDLL.K(l).MainThread.Handle, out s);
            if (s == null) throw new LuaException("no LuaState for this Lua thread");
            lastL = l;
            lastS = s;
            return s;
        }

        public void Close()
        {
            if (closed) return;
            closed = true;
            K.Close();
            states.Remove(handle);
            lastL = IntPtr.Zero;
            lastS = null;
            LuaDLL.Forget();
        }

        // ---- running code and globals (protected; Lua errors are logged and give null) ----

        public object doString(string code, string chunkName = "chunk")
        {
            return doBuffer(Encoding.UTF8.GetBytes(code), chunkName);
        }

        public object doBuffer(byte[] code, string chunkName)
        {
            if (closed) return null;
            int top = K.GetTop();
            if (K.LoadBuffer(code, chunkName) != LuaStatus.OK)
            {
                logError(K.ToString(-1, false));
                K.SetTop(top);
                return null;
            }
            return pcall(top, null);
        }

        // A global by dotted name, e.g. state["UI.UIDialog"]; setting sets the global of that exact name.
        public object this[string path]
        {
            get { return helperCall("getpath", new object[] { path }); }
            // Here the whole dotted path is one global name, so "UI.X" becomes a global named
            // "UI.X". In SLua the setter walks the path and sets the last key on the table it
            // reaches.
            set { helperCall("setglobal", new object[] { path, value }); }
        }

        public LuaFunction getFunction(string path) { return this[path] as LuaFunction; }


        internal object helperCall(string name, object[] args)
        {
            if (closed) return null;
            int top = K.GetTop();
            pushHelper(K, name);
            return pcall(top, args);
        }

        internal object call(LuaVar fn, object[] args)
        {
            if (closed || fn.valueref == 0) return null;
            int top = K.GetTop();
            fn.push(K);
            return pcall(top, args);
        }

        // Calls the function at top+1 with args; the first result.
        internal object pcall(int top, object[] args)
        {
            drain();
            int n = args == null ? 0 : args.Length;
            K.CheckStack(n + 4);
            if (args != null)
                foreach (object a in args) LuaObject.pushVar(handle, a);
            K.RawGetInteger(LuaRegistry.Index, traceback);
            K.Insert(top + 1);
            object r = null;
            if (K.PCall(n, 1, top + 1) != LuaStatus.OK)
                logError(K.ToString(-1, false));
            else
                r = LuaObject.checkVar(handle, -1);
            K.SetTop(top);
            return r;
        }

        void logError(string msg)
        {
            lastError = msg ?? "(error object is not a string)";
            UnityEngine.Debug.LogError(lastError);
        }

        internal void drain()
        {
            int r;
            while (unrefs.TryDequeue(out r)) K.Unref(LuaRegistry.Index, r);
        }

        internal void pushHelper(Lua k, string name)
        {
            k.RawGetInteger(LuaRegistry.Index, helpers);
            k.GetField(-1, name);
            k.Remove(-2);
        }

        internal static void call(Lua k, int nargs, int nres)
        {
            if (k.PCall(nargs, nres, 0) != LuaStatus.OK)
            {
                string m = k.ToString(-1, false);
                k.Pop(1);
                throw new LuaException(m);
            }
        }

        // ---- types ----

        internal int typeId(Type t)
        {
            int id;
            if (!typeIds.TryGetValue(t, out id))
            {
                id = types.Count;
                types.Add(t);
                typeIds[t] = id;
            }
            return id;
        }

        internal Type nearestRegistered(Type t)
        {
            while (t != null && !registered.Contains(t)) t = t.BaseType;
            return t;
        }

        static string dotted(Type t) { return t.FullName == null ? t.Name : t.FullName.Replace('+', '.'); }

        // The instance metatable for objects of exactly type t: its registration, or a fresh one
        // whose base is the nearest registered ancestor (members beyond those come by reflection).
        internal void pushMt(Lua k, Type t) { pushCached(k, mtRefs, t, "newmt", true); }

        // The type table of t: its registration, or one reaching t's statics by reflection.
        internal void pushTypeTable(Lua k, Type t) { pushCached(k, ttRefs, t, "tt", false); }

        void pushCached(Lua k, Dictionary<Type, int> refs, Type t, string helper, bool withBase)
        {
            int r;
            if (refs.TryGetValue(t, out r))
            {
                k.RawGetInteger(LuaRegistry.Index, r);
                return;
            }
            pushHelper(k, helper);
            k.PushInteger(typeId(t));
            k.PushString(dotted(t));
            if (withBase) pushRegistered(k, mtRefs, nearestRegistered(t.BaseType));
            call(k, withBase ? 3 : 2, 1);
            k.PushCopy(-1);
            refs[t] = k.Ref(LuaRegistry.Index);
        }

        void pushRegistered(Lua k, Dictionary<Type, int> refs, Type t)
        {
            if (t == null) k.PushNil();
            else k.RawGetInteger(LuaRegistry.Index, refs[t]);
        }

        // Called with the type table on top; pops it.
        internal void createClass(Lua k, LuaCSFunction con, Type self, Type parent)
        {
            int tt = k.GetTop();
            Type b = nearestRegistered(parent ?? self.BaseType);
            pushHelper(k, "class");
            k.PushCopy(tt);
            k.PushInteger(typeId(self));
            k.PushString(pendingName ?? dotted(self));
            pushRegistered(k, mtRefs, b);
            pushRegistered(k, ttRefs, b);
            if (con == null) k.PushNil();
            else k.PushCFunction(LuaObject.native(con));
            for (int i = 0; i < 6; i++)
            {
                k.NewTable();
                if (pending != null)
                    foreach (var kv in pending[i])
                    {
                        k.PushCFunction(LuaObject.native(kv.Value));
                        k.SetField(-2, kv.Key);
                    }
            }
            call(k, 12, 1);
            mtRefs[self] = k.Ref(LuaRegistry.Index);
            ttRefs[self] = k.Ref(LuaRegistry.Index);
            registered.Add(self);
            pending = null;
            pendingName = null;
        }

        // ---- objects ----

        internal void pushObject(Lua k, object o)
        {
            Type t = o.GetType();
            bool byRef = !t.IsValueType;
            int id;
            if (byRef && objIds.TryGetValue(o, out id))
            {
                k.RawGetInteger(LuaRegistry.Index, udcache);
                if (k.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    k.Remove(-2);
                    return;
                }
                k.Pop(2);
            }
            if (freeIds.Count > 0)
            {
                id = freeIds.Pop();
                objs[id] = o;
            }
            else
            {
                id = objs.Count;
                objs.Add(o);
            }
            if (byRef) objIds[o] = id;
            Marshal.WriteInt32(k.NewUserData(4), id);
            pushMt(k, t);
            k.SetMetaTable(-2);
            k.RawGetInteger(LuaRegistry.Index, udcache);
            k.PushCopy(-2);
            k.RawSetInteger(-2, id);
            k.Pop(1);
        }

        // The C# object of our userdata at p, else null.
        internal object objectAt(Lua k, int p)
        {
            return k.Type(p) == LuaType.UserData && typeOfTable(k, p) > 0 ? objs[Marshal.ReadInt32(k.ToUserData(p))] : null;
        }

        internal void freeObject(int id)
        {
            object o = objs[id];
            if (o == null) return;
            objs[id] = null;
            freeIds.Push(id);
            int cur;
            if (objIds.TryGetValue(o, out cur) && cur == id) objIds.Remove(o);
        }

        // The __cstype id in the metatable of the value at p (a type table or our userdata), else 0.
        internal int typeOfTable(Lua k, int p)
        {
            if (!k.GetMetaTable(p)) return 0;
            k.PushString("__cstype");
            k.RawGet(-2);
            int id = (int)k.ToInteger(-1);
            k.Pop(2);
            return id;
        }
    }
}
