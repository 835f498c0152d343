/*
 * Drives the app from one persistent scene object. Awake resets static state in the timer, UI
 * page, facade, sound, asset-bundle, resource and Lua code, and replaces any earlier instance.
 * Start prepares files and screen settings and sends the LoadGame notification. Update forwards
 * Escape presses, frees unused assets every cycleTime seconds and runs the onUpdate callbacks.
 * Focus and pause changes become OnApplicationFocus notifications, and a Firebase handler saves
 * the messaging token under the writable path.
 */
using LuaMgr;
using Mvc.Command;
using SLua;
using System;
using UnityEngine;
using UnityEngine.UI;
using Client;
using UI;

public class GameManager : MonoBehaviour
{
    public Action onUpdate;
    private float fixedTime;
    /// <summary>
    /// Seconds between asset unload passes, compared against fixedTime in Update.
    /// </summary>
    private int cycleTime = 300; // 默认周期300s
    private static GameManager cur;
    void Awake()
    {

        Frankfort.Threading.Internal.MainThreadWatchdog.Init();
        Frankfort.Threading.Internal.MainThreadDispatcher.Init();
        Frankfort.Threading.Internal.UnityActivityWatchdog.Init();
        Util.SimpleTimer.clear();
        Client.UIFramework.UI.Page.delegateSyncLoadUI = null;
        Client.UIFramework.UI.Page.ClearNodes();
        AppFacade.Destroy();
        Util.SoundManager.Clear();
        Util.AssetBundleMgr.Clear();
        Util.ResourceMgr.Clear();
        LuaManager.Destroy();
        // Only one GameManager survives: a new instance destroys the game object of the earlier
        // one, which DontDestroyOnLoad kept alive, once the static resets above have run.
        if (cur)
        {
            Destroy(cur.gameObject);
        }
        cur = this;
    }

    // Use this for initialization
    void Start()
    {
        FileUtils util = FileUtils.getInstance();

        util.addSearchPath(Application.streamingAssetsPath);
        DataCollect.Collect("eventid", "1");
        // Runs before the LoadGame notice, so loading starts from a cache that matches the bundled
        // time marker.
        ClearCache();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        DontDestroyOnLoad(gameObject);
        AppFacade.getInstance().Notice(Const.LoadGame);
        // Tick joins onUpdate here, so SimpleTimer advances from the first Update after Start.
        onUpdate += Tick;
        Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
    }
    public void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token)
    {
        Debug.Log("收到注册令牌");
        FileUtils fileUtils = FileUtils.getInstance();
        //拼接fcm token的存储路径
        string fcmTokenPath = fileUtils.getWritablePath() + "/FCMToken.txt";
        //将 FCM token 写入本地存储
        fileUtils.writeString(fcmTokenPath, token.Token);
    }
    void Tick()
    {
        Util.SimpleTimer.tick(Time.deltaTime);
    }
    /// <summary>
    /// Wipes the writable directory and PlayerPrefs when the stored time marker is missing, empty
    /// or different from the bundled one, then stores the bundled marker. Example: stored "A" and
    /// bundled "B" wipe the cache and write "B", and the next launch reads "B" twice and keeps it.
    /// The wipe must come before the write, or the new marker would be deleted.
    /// </summary>
    void ClearCache()
    {
        FileUtils util = FileUtils.getInstance();
        string userTimePath = util.getWritablePath() + "/time.txt";
        string resourceTimePath = Application.streamingAssetsPath + "/time.txt";
        string userTime = util.getString(userTimePath);
        string resourceTime = util.getString(resourceTimePath);
        if (string.IsNullOrEmpty(userTime))
        {
            util.removeDirectory(util.getWritablePath());
            Debug.Log("删除缓存");
            util.writeString(userTimePath, resourceTime);
            PlayerPrefs.DeleteAll();
        }
        else
        {
            if (userTime != resourceTime)
            {
                Debug.Log("删除缓存");
                util.removeDirectory(util.getWritablePath());
                util.writeString(userTimePath, resourceTime);
                PlayerPrefs.DeleteAll();
            }
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AppFacade.getInstance().Notice(Const.OnEscape);
        }
        fixedTime += Time.deltaTime;
        // Time left over past the cycle is dropped on reset. At the 30 fps target, about 9000
        // frames pass between unloads.
        if (fixedTime > cycleTime)
        {
            fixedTime = 0;
            DoWhenCycleTime();
        }
        // The null check is needed because removing every handler leaves the delegate null.
        if (onUpdate != null)
        {
            onUpdate();
        }

    }
    public void OnDestroy()
    {
        EmojiData.Clear();
    }
    private void DoWhenCycleTime()
    {
        Util.AssetBundleMgr.Instance.UnloadUnusedAssets();
        Resources.UnloadUnusedAssets();
    }
    void OnApplicationFocus(bool focus)
    {
        // Only gaining focus is reported, with body true. Losing focus sends nothing.
        if (focus)
        {
            AppFacade.getInstance().Notice(Const.OnApplicationFocus, focus);
        }
    }
    void OnApplicationPause(bool pause)
    {
        // Pausing reports false under the focus name. Resuming sends nothing from here.
        if (pause)
        {
            AppFacade.getInstance().Notice(Const.OnApplicationFocus, false);
        }
    }
}
