/*
 * Bridges a PureMVC mediator to a Lua table. The constructor looks up four optional functions on
 * the table by name, once. Each mediator callback then forwards to its matching function, passing
 * the table first as its self argument. A missing function is skipped, so a Lua table only needs
 * to define the hooks it uses.
 */
using System;
using System.Collections.Generic;
using SLua;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class LuaMediator : Mediator
{
  
    private LuaTable target;
    LuaFunction onHandleNotification;
    LuaFunction onListNotificationInterests;
    LuaFunction onRegister;
    LuaFunction onRemove;

    public LuaMediator(string mediatorName, object viewComponent, LuaTable table)
        : base(mediatorName, viewComponent)
    {
        this.Target = table;
        if (this.Target == null)
        {
            throw new Exception("LuaProxy Target is nil name: " + mediatorName);
        }
        // These lookups happen only here, so functions added to the table later are not picked up;
        // a field that is not a function becomes null.
        onHandleNotification = Target["HandleNotification"] as LuaFunction;
        onListNotificationInterests = Target["ListNotificationInterests"] as LuaFunction;
        onRegister = Target["OnRegister"] as LuaFunction;
        onRemove = Target["OnRemove"] as LuaFunction;
    }

    public LuaTable Target
    {
        get { return this.target; }
        set { this.target = value; }
    }

    public override void OnRegister()
    {
        if (onRegister != null)
        {
            onRegister.call(Target);
        }
    }

    public override void OnRemove()
    {
        if (onRemove != null)
        {
            onRemove.call(Target);
        }
    }

    /// <summary>
    /// An error thrown by the Lua handler is logged and does not reach the caller.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        try
        {
            if (onHandleNotification != null)
            {
                onHandleNotification.call(Target, notification);
            }
        }
        catch (Exception e)
        {
            Debuger.LogError(e);
        }
    }

    public override IList<string> ListNotificationInterests()
    {
        var interests = new List<string>();
        if (onListNotificationInterests != null)
        {
            // The Lua function must return a table, and each of its values becomes a string. A
            // return such as {"A","B"} yields the interests A and B, while a non-table result
            // leaves the list empty.
            var table = onListNotificationInterests.call(Target) as LuaTable;
            if (table != null)
            {
                foreach (var item in table)
                {
                    interests.Add(item.value.ToString());
                }
            }
        }
        return interests;
    }
}
