/*
 * Wraps a Lua table as a PureMVC proxy, caching its onRegister and onRemove functions at
 * construction and calling each with the table when the proxy is registered or removed.
 */
using PureMVC.Patterns;
using UnityEngine;
using SLua;
using System;

public class LuaProxy : Proxy {
    private LuaTable target;
    private LuaFunction onRegister;
    private LuaFunction onRemove;

    public LuaProxy(string name, object data, LuaTable target) : base(name, data) {
        Target = target;
        // A null table is rejected at once because every callback lookup indexes it; the proxy
        // name goes into the message.
        if (Target == null) {
            throw new Exception("LuaProxy Target is nil name: " + name);
        }

        onRegister = Target["onRegister"] as LuaFunction;
        onRemove = Target["onRemove"] as LuaFunction;
    }

    // ====================================================================

    public LuaTable Target {
        get { return target; }
        set { target = value; }
    }

    // ====================================================================

    override public void OnRegister() {
        if (onRegister != null) {
            onRegister.call(Target);
        }
    }

    override public void OnRemove() {
        if (onRemove != null) {
            onRemove.call(Target);
        }
    }
}
