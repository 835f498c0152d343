/*
 * Keeps player settings in static fields behind static properties so any code can read them
 * without an instance. The setters of SoundType, CloseVoice, CanVibrate and IsZoom write the new
 * value to PlayerPrefs first and then to the field. No getter reads PlayerPrefs back, so each
 * value stays at its field default (0, 0, true, false) until something assigns it. ClientVersion,
 * OpenUrlData and IsSharing live only in memory, and DelayTime holds a clock offset worked out
 * from the value it is given.
 */
using System;
using UnityEngine;

namespace Config
{
    /// <summary>
    /// 本地配置文件，保存一些玩家设置信息
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 声音类型
        /// </summary>
        private static int soundType;
        /// <summary>
        /// 是否关闭语音
        /// </summary>
        private static int closeVoice;

        private static string clientVersion = "";

        /// <summary>
        /// Starts as true, so vibration counts as on until the setter is called.
        /// </summary>
        private static bool canVibrate = true;

        private static bool isZoom;

        /// <summary>
        /// facebook的深度链接数据
        /// </summary>
        public static string OpenUrlData
        {
            get;
            set;
        }

        /// <summary>
        /// 声音类型
        /// 0.全开，1.音效关，2.音乐关,3.全关
        /// </summary>
        public static int SoundType
        {
            get
            {
                return soundType;
            }
            set
            {
                // The int is stored as given, with no check that it lies in the 0 to 3 range.
                PlayerPrefs.SetInt("SoundType", value);
                soundType = value;
            }
        }


        /// <summary>
        /// 关闭语言
        ///第一位代表全局聊天,第二位代表公会聊天,第三位代表私聊
        /// </summary>
        public static int CloseVoice
        {
            get
            {
                return closeVoice;
            }
            set
            {
                // The whole flag set is written as one int, so a caller changing one bit must
                // combine it with the current value first.
                PlayerPrefs.SetInt("CloseVoice", value);
                closeVoice = value;
            }
        }

        /// <summary>
        /// 正在分享
        /// </summary>
        public static bool IsSharing
        {
            get;
            set;
        }

        /// <summary>
        /// 客户端版本号
        /// </summary>
        public static string ClientVersion
        {
            get
            {
                return clientVersion;
            }
            set
            {
                clientVersion = value;
            }
        }

        /// <summary>
        /// 是否开启震动
        /// </summary>
        public static bool CanVibrate
        {
            get
            {
                return canVibrate;
            }
            set
            {
                // PlayerPrefs has no bool setter, so true is kept as 1 and false as 0.
                if (value)
                {
                    PlayerPrefs.SetInt("CanVibrate", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("CanVibrate", 0);
                }
                canVibrate = value;
            }
        }

        /// <summary>
        /// 是否开启缩放
        /// </summary>
        public static bool IsZoom
        {
            get
            {
                return isZoom;
            }
            set
            {
                if (value)
                {
                    PlayerPrefs.SetInt("IsZoom", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("IsZoom", 0);
                }
                isZoom = value;
            }
        }

        /// <summary>
        /// 传入时间与本地时间的差值（毫秒）
        /// </summary>
        private static long delayTime;
        public static long DelayTime
        {
            get
            {
                return delayTime;
            }
            set
            {
                // The getter returns this offset, not the value assigned. If the converted time is
                // 1500 ms ahead of the local clock, DelayTime reads 1500, and a time behind it
                // gives a negative number; the cast drops any fractional milliseconds.
                delayTime = (long)(Util.Tool.Time2DateTime(value) - DateTime.Now).TotalMilliseconds;
            }
        }
    }
}
