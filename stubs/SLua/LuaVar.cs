// Replaces SLua's API over KeraLua: LuaVar, LuaTable and LuaFunction, C# handles on Lua values (registry references).
using System;
using System.Collections;
using System.Collections.Generic;
using KeraLua;

namespace SLua
{
    public class LuaVar
    {
        internal LuaState state;
        internal int valueref;

        internal LuaVar(IntPtr l, int p)
        {
            state = LuaState.get(l);
            Lua k = LuaDLL.K(l);
            k.PushCopy(p);
            valueref = k.Ref(LuaRegistry.Index);
        }

        ~LuaVar()
        {
            if (valueref != 0 && !state.closed) state.unrefs.Enqueue(valueref);
        }

        internal void push(Lua k) { k.RawGetInteger(LuaRegistry.Index, valueref); }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(IntPtr l, int p) : base(l, p) { }

        // A protected call: the first result, or null (and Debug.LogError) when Lua raises an error.
        public object call(params object[] args) { return state.call(this, args); }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        internal LuaTable(IntPtr l, int p) : base(l, p) { }

        public object this[string key]
        {
            get { return state.helperCall("get", new object[] { this, key }); }
            set { state.helperCall("set", new object[] { this, key, value }); }
        }

        /// <summary>
        /// This indexer is read-only here, unlike SLua's LuaTable, which also lets an integer key
        /// be assigned.
        /// </summary>
        public object this[int index]
        {
            get { return state.helperCall("get", new object[] { this, index }); }
        }

        public int length()
        {
            if (state.closed) return 0;
            push(state.K);
            int n = state.K.RawLen(-1);
            state.K.Pop(1);
            return n;
        }

        // this[func](args...): the first result, or null.
        public object invoke(string func, params object[] args)
        {
            object[] all = new object[args.Length + 2];
            all[0] = this;
            all[1] = func;
            args.CopyTo(all, 2);
            return state.helperCall("invoke", all);
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            var pairs = new List<TablePair>();
            if (!state.closed)
            {
                Lua k = state.K;
                int top = k.GetTop();
                push(k);
                k.PushNil();
                while (k.Next(top + 1))
                {
                    pairs.Add(new TablePair { key = LuaObject.checkVar(state.L, -2), value = LuaObject.checkVar(state.L, -1) });
                    k.Pop(1);
                }
                k.SetTop(top);
            }
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
