namespace Util
{
    /// <summary>
    /// The sound type the Lua bindings name. It holds nothing here, so Clear has nothing to drop.
    /// </summary>
    public class SoundManager
    {
        public static void Clear()
        {
        }
    }
}
