/*
 * Drives a phone-style status bar: a repeating SimpleTimer calls tick, which writes the clock,
 * shows either the Wi-Fi or the carrier icon based on reachability, and lights signal and battery
 * bars. Start creates the first timer and sets inited, OnEnable replaces the timer with a
 * shorter-period one only after that, and OnDisable and OnDestroy delete it. timerId is -1 while
 * no timer is held.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;


public class TelephoneInfo : MonoBehaviour
{

    [Tooltip("wifi 信号")]
    [SerializeField]
    private List<GameObject> mWifiLevels;

    [Tooltip("手机 信号")]
    [SerializeField]
    private List<GameObject> mSignalLevels;

    [Tooltip("手机 电量")]
    [SerializeField]
    private List<GameObject> mBatteryLevels;

    [SerializeField]
    private GameObject mWifi;
    [SerializeField]
    private GameObject mSignal;
    [SerializeField]
    private Text mTime;

    private int timerId = -1;
    private bool inited;
    const string TimeFormat = "{0}:{1}";

    void Start()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (timerId > -1)
        {
            SimpleTimer.del(timerId);
        }
        timerId = SimpleTimer.add(0, 10000, tick);
        inited = true;
    }

    /// <summary>
    /// Activates items 0 through levels and hides the rest, so a levels value of 0 still shows the
    /// first item and any value at or above list.Count - 1 shows all of them.
    /// </summary>
    void activeByLevels(List<GameObject> list, int levels)
    {
        for (int i = 0, imax = list.Count; i < imax; i++)
        {
            var go = list[i];
            if (i > levels)
            {
                go.SetActive(false);
            }
            else
            {
                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Always returns true; on any exception it reports the error under the "TelephoneInfo" tag and
    /// deletes its own timer so the failure does not repeat.
    /// </summary>
    bool tick(int id)
    {
        try
        {
            var now = System.DateTime.Now;
            int minute = now.Minute;
            int hour = now.Hour;
            mTime.text = string.Format(TimeFormat, displayTime(hour), displayTime(minute));

            switch (Application.internetReachability)
            {
                case NetworkReachability.NotReachable:
                    if (mWifi)
                    {
                        mWifi.SetActive(false);
                    }
                    if (mSignal)
                    {
                        mSignal.SetActive(true);
                    }
                    // With no network, the carrier icon stays visible with only its first bar lit.
                    activeByLevels(mSignalLevels, 0);
                    break;
                case NetworkReachability.ReachableViaCarrierDataNetwork:
                    if (mWifi)
                    {
                        mWifi.SetActive(false);
                    }
                    if (mSignal)
                    {
                        mSignal.SetActive(true);
                    }
                    activeByLevels(mSignalLevels, GetTeleSignalStrength());
                    break;
                case NetworkReachability.ReachableViaLocalAreaNetwork:
                    if (mWifi)
                    {
                        mWifi.SetActive(true);
                    }
                    if (mSignal)
                    {
                        mSignal.SetActive(false);
                    }
                    activeByLevels(mWifiLevels, GetWIFISignalStrength());
                    break;
            }

            UpdateBattery();
        }
        catch (Exception ex)
        {
            BuglyAgent.ReportException(ex, "TelephoneInfo");
            SimpleTimer.del(timerId);
        }
        return true;
    }
    /// <summary>
    /// Scales the SDK percent by the bar count and truncates: with 4 bars, 60 gives 2.4, so 2,
    /// which lights three bars.
    /// </summary>
    int GetTeleSignalStrength()
    {
        int levels = mSignalLevels.Count;
        int percent = Native.SdkMgr.GetTeleSignalStrength();

        return (int)((percent / 100d) * levels);
    }
    int GetWIFISignalStrength()
    {
        return Native.SdkMgr.GetWIFISignalStrength(mWifiLevels.Count);
    }

    void UpdateBattery()
    {
        float percent = Native.SdkMgr.BatteryLevel();
        // Uses the same scaling as the carrier signal; 100 percent with 5 bars gives 5, past the
        // last index, so every bar shows.
        int levels = (int)((percent / 100d) * mBatteryLevels.Count);
        activeByLevels(mBatteryLevels, levels);
    }

    /// <summary>
    /// Pads to two digits, so 9 hours and 5 minutes display as 09:05.
    /// </summary>
    static string displayTime(int value)
    {
        return value < 10 ? "0" + value : value.ToString();
    }



    /// <summary>
    /// OnEnable runs before Start, so on first activation inited is false and no timer is made
    /// here; later re-enables use a 5000 period instead of Start's 10000.
    /// </summary>
    void OnEnable()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        if (timerId > -1)
        {
            SimpleTimer.del(timerId);
        }
        if (inited)
        {
            timerId = SimpleTimer.add(0, 5000, tick);
        }
    }
    void OnDisable()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        SimpleTimer.del(timerId);
        timerId = -1;
    }

    void OnDestroy()
    {
        SimpleTimer.del(timerId);
    }
}
