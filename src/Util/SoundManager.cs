namespace Util
{
    /// <summary>
    /// Lazily created singleton; Clear drops it so a reloaded scene gets a fresh one.
    /// </summary>
    public class SoundManager
    {
        private static SoundManager _ins;

        public static SoundManager Instance
        {
            get
            {
                if (_ins == null)
                {
                    _ins = new SoundManager();
                }
                return _ins;
            }
        }

        public static void Clear()
        {
            _ins = null;
        }
    }
}
