using System;
using System.Collections.Generic;
using System.Text;
using SLua;
using UnityEngine;

namespace LuaMgr
{
    /// <summary>
    /// Owns the Lua state: registers every binder of BindCustom, loads scripts through FileUtils
    /// (require "a.b" reads lua/a/b.lua) and runs lua/main.lua.
    /// </summary>
    public class LuaManager
    {
        private static LuaManager instance;

        private LuaState state;
        private Dictionary<string, LuaFunction> cache = new Dictionary<string, LuaFunction>();

        public static LuaManager getInstance()
        {
            if (instance == null)
            {
                instance = new LuaManager();
            }
            return instance;
        }

        /// <summary>
        /// Closes the Lua state; a later getInstance().Init() starts a new one.
        /// </summary>
        public static void Destroy()
        {
            if (instance != null)
            {
                instance.Close();
                instance = null;
            }
        }

        /// <summary>
        /// The running state, null before Init and after Destroy.
        /// </summary>
        public LuaState luaState
        {
            get { return state; }
        }

        public void Init()
        {
            Close();
            state = new LuaState();
            state.loaderDelegate = Load;
            foreach (Action<IntPtr> bind in BindCustom.GetBindList())
            {
                // One failing binder is reported and skipped; the others still register.
                try
                {
                    bind(state.L);
                }
                catch (Exception e)
                {
                    Debug.LogError("Lua bind " + bind.Method.DeclaringType + " failed: " + e);
                }
            }
            byte[] main = Load("main");
            if (main == null)
            {
                Debug.Log("LuaManager: no lua/main.lua, nothing to run");
                return;
            }
            state.doBuffer(main, "@lua/main.lua");
        }

        /// <summary>
        /// The function at a dotted global name ("RegisteredCommand.Execute"); null when absent.
        /// Found functions are kept, so later changes to that global are not seen.
        /// </summary>
        public LuaFunction GetCache(string name)
        {
            if (state == null)
            {
                return null;
            }
            LuaFunction f;
            if (!cache.TryGetValue(name, out f))
            {
                f = state.getFunction(name);
                if (f != null)
                {
                    cache[name] = f;
                }
            }
            return f;
        }

        private byte[] Load(string module)
        {
            FileUtils util = FileUtils.getInstance();
            string path = util.getFullPath("lua/" + module.Replace('.', '/') + ".lua");
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            return Encoding.UTF8.GetBytes(util.getString(path));
        }

        private void Close()
        {
            cache.Clear();
            if (state != null)
            {
                state.Close();
                state = null;
            }
        }
    }
}
