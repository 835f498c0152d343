namespace LuaMgr
{
    /// <summary>
    /// Named by its Lua binding only, which registers it with no members and no constructor.
    /// </summary>
    public static class LuaHelper
    {
    }
}
