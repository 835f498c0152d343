using System;

namespace Logic.Net.Handler
{
    /// <summary>
    /// What UIUpdate shows: the update text, the client's and the minimum version, and what "later"
    /// does.
    /// </summary>
    public class UpdateInfo
    {
        public string updateText;
        public Action OnLater;
        public string curVersion;
        public string minVersion;
    }
}
