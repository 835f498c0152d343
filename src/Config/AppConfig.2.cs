using UnityEngine;

namespace Config
{
    /// <summary>
    /// Process-wide settings held in static fields; every reader shares one copy.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Stays null until something assigns launch link data.
        /// </summary>
        public static string OpenUrlData = null;
        public static int SoundType = 0;
        public static int CloseVoice = 0;
        public static string ClientVersion = "";
        public static bool CanVibrate = true;
        public static bool IsZoom = false;
        public static bool IsSharing = false;  //是否正在分享中 
        public static long DelayTime = 0;
    }

}
