/*
 * Forwards any notification it is registered for to the Lua function cached as
 * RegisteredCommand.Execute, and does nothing when that cache entry is absent.
 */
using PureMVC;
using PureMVC.Interfaces;
using LuaMgr;
using SLua;

/// <summary>
/// 给lua传入notification使用的通用command，可以直接回调lua方法
/// </summary>
public class LuaCommand : SimpleCommand {

    public override void Execute(INotification notification)
    {
        LuaFunction regCmdFunc = LuaManager.getInstance().GetCache("RegisteredCommand.Execute");
        if (regCmdFunc != null)
        {
            regCmdFunc.call(notification);
        }
    }
}
