namespace Util
{
    /// <summary>
    /// The audio type the Lua bindings name; it holds nothing itself.
    /// </summary>
    public class Audio
    {
    }
}
