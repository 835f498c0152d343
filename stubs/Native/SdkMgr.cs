// Stand-in for the native device and SDK bridge (no phone SDKs here): logins answer empty, shares and payments fail, device state is set by the host or a test.
using System;

namespace Native
{
    public enum WechatShareType { Session, Timeline, Favorite }

    public enum GamePayType { WeChat, AliPay, AppStore }

    // Callbacks are called at once, before the call returns. Failure codes: -1.
    public class SdkMgr
    {
        // Device state a host or test may set.
        public static int SignalPercent = 100;      // phone signal, 0..100
        public static int WifiPercent = 100;        // wifi signal, 0..100
        public static float BatteryPercent = 100;   // battery, 0..100
        public static string Clipboard = "";        // CopyToClipboard writes it
        public static bool statusBarState;

        public static void BuglyInit(string appId, string channel) { }
        public static void UmengInit(string appKey, string channel) { }
        public static void AppStoreInit() { }
        public static void Init() { }
        public static void WeChatInit(string appId, string secret) { }
        public static bool isWeChatInstalled() { return false; }
        public static string getShemesArgs() { return ""; }

        public static void WeChatLogin(Action<string> callback) { if (callback != null) callback(""); }
        public static void FacebookLogin(Action<string> callback) { if (callback != null) callback(""); }
        public static void FacebookLogOut() { }

        public static void FacebookShare(string url, string title, string description, string image, Action<bool> callback) { if (callback != null) callback(false); }
        public static void WeChatShareText(string text, WechatShareType type, Action<int> callback) { Fail(callback); }
        public static void WeChatShareImage(string path, string title, WechatShareType type, Action<int> callback) { Fail(callback); }
        public static void WeChatShareWepPage(string url, string title, string description, string image, WechatShareType type, Action<int> callback) { Fail(callback); }
        public static void GamePay(string order, GamePayType type, Action<int> callback) { Fail(callback); }
        static void Fail(Action<int> callback) { if (callback != null) callback(-1); }

        public static void CopyToClipboard(string text) { Clipboard = text; }
        public static string CheckSIM() { return ""; }

        public static int GetTeleSignalStrength() { return SignalPercent; }

        // The wifi percent as a level 0..levels-1, the way the platform buckets a signal.
        public static int GetWIFISignalStrength(int levels)
        {
            if (levels <= 0) return 0;
            return Math.Clamp(WifiPercent * levels / 100, 0, levels - 1);
        }

        public static float BatteryLevel() { return BatteryPercent; }
        public static string getIpv6(string host) { return host; }
    }
}
