/*
 * Drives the startup sequence of the root canvas. StartLoadAudio applies the saved music and
 * effect settings to AudioMgr. StartToLoadOthers then runs a coroutine that loads data, sprites,
 * audio and UI prefabs in ten steps and reports progress to the Loading child. Once that coroutine
 * finishes, isLoadingOver turns on the Escape-key exit and the per-frame daily-ads reset. Exiting
 * goes through an Android Java class that is handed this object's name and "ExitResult", so the
 * answer can be sent back to ExitResult.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class CanvasMgr : MonoBehaviour {

    /// <summary>
    /// Total number of progress steps. AsynLoadResources increments m_fLoadingNow exactly ten
    /// times, so the bar ends at 10/10 = 1.
    /// </summary>
    private const float m_fLoadingNum = 10;

    private LoadingMgr m_LoadingMgr;
    private float m_fLoadingNow = 0;

    private AudioMgr m_AudioMgr = null;

    CanvasScaler canvasScaler = null;
    /// <summary>
    /// Set only at the end of AsynLoadResources. Until then, Escape is ignored, and the daily reset
    /// in Update runs only while no date has been stored.
    /// </summary>
    bool isLoadingOver = false;
    /// <summary>
    /// The reference resolution that the aspect check in Start compares the screen against.
    /// </summary>
    float standardWidth = 750f;
    float standardHeight = 1334f;
    float deviceWidth = 0f;
    float deviceHeight = 0f;
    float adjustor = 0f;
    float standardAspect = 0f;
    float deviceAspect = 0f;

    // Use this for initialization
    void Awake()
    {
        // The canvas must have a child named "Loading" that carries a LoadingMgr; otherwise this
        // line throws.
        m_LoadingMgr = this.transform.Find("Loading").GetComponent<LoadingMgr>();
        Application.targetFrameRate = 60;
        canvasScaler = this.transform.GetComponent<CanvasScaler>();
    }

    //初始
    void Start()
    {
        deviceWidth = Screen.width;
        deviceHeight = Screen.height;

        standardAspect = standardWidth / standardHeight;
        deviceAspect = deviceWidth / deviceHeight;

        // The reference aspect is 750/1334 ≈ 0.562. On a 1080×2340 screen (≈ 0.462), adjustor
        // becomes about 1.22 and the scaler matches width. On a 1536×2048 screen (0.75), adjustor
        // stays 0 and the scaler matches height.
        if (deviceAspect < standardAspect)
        {
            adjustor = standardAspect / deviceAspect;
        }

        if (adjustor == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }
    }

    //更新
    void Update()
    {
        //读档之前只在还没有存档时写入 (默认存档), 以免新的一天里覆盖旧存档
        if (isLoadingOver || PlayerPrefs.GetInt("todayDate") == 0)
        {
            // This runs every frame once loading is over, so the reset also takes effect when the
            // day changes while the game is running.
            ResetDailyAds();
        }

        if (isLoadingOver)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The quit is handed to the Java side, and Application.Quit only happens after a
                // "success" answer in ExitResult.
                GotoAndroidExit();
            }
        }
    }

    //实现退出方法
    public void GotoAndroidExit()
    {
        Debug.Log("====go to android exit=========");
        // This reaches the current Android activity through Unity's player class. The using blocks
        // release the Java references after the call.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaClass jc_imp = new AndroidJavaClass("com.snow.cn.sdk.demo.activity.VivoOfflineSdkImp"))
        {
            jc_imp.CallStatic("vivoExit", jo, gameObject.name, "ExitResult");
        }
    }

    private void ExitResult(String result)
    {
        Debug.Log("====get android exit result" );
        // Any answer other than exactly "success" keeps the game running.
        if (result.Equals("success")) {
            Debug.Log("exit success");
            QuitGame(true);
        }else{
            QuitGame(false);
        }
    }


    //首次开始加载以便音乐和别的游戏物件成功挂载
    public void StartLoadAudio()
    {

        if (m_AudioMgr == null)
        {
            m_AudioMgr = this.GetComponent<AudioMgr>();
        }
        // This must come before RevertConstCurrentMusic below, because it creates the MainTitle
        // source that method looks up.
        m_AudioMgr.LoadAudioBegin(); //预加载音乐，防止空置

        //1-首先更新一遍数据,
        //1-1-签到设置
        GlobalData.Instance.LoadLoud();
        //1-2-全局游戏设置
        GlobalData.Instance.LoadMusic();
        //1-3-检测加载
        GlobalData.Instance.DetectionLoad();

        // The saved setting is copied into AudioMgr's flags, which gate all later play calls.
        if (GlobalData.Instance.m_Music == 1)
        {
            m_AudioMgr.RevertConstCurrentMusic();//开启音乐
            m_AudioMgr.m_Music = 1;
        }
        else
        {
            m_AudioMgr.StopConstCurrentMusic();
            m_AudioMgr.m_Music = 0;
        }
        //1-3-各级音效播放播放
        if (GlobalData.Instance.m_Loud == 1)
        {
            m_AudioMgr.m_Loud = 1;
        }
        else
        {
            m_AudioMgr.m_Loud = 0;
        }
    }

    //以便进度条能跨场景显示加载滚动物体
    public void StartToLoadOthers()
    {
        // The coroutine is started by its string name, so renaming AsynLoadResources means
        // changing this string too.
        StartCoroutine("AsynLoadResources");
    }


    IEnumerator AsynLoadResources()
    {
        //加载资源
        m_fLoadingNow++;
        // Each step shows a fraction of the total: after this first increment the bar shows 1/10 =
        // 0.1. The yield lets a frame render between steps.
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        // Sprites are loaded in the step before LoadAllAudios and the data tables.
        GlobalData.Instance.LoadFoodSprStart();//加载食物图片
        GlobalData.Instance.LoadTitleSpr();//加载title界面sprite
        GlobalData.Instance.LoadFightSpr();//加载fight界面sprite
        GlobalData.Instance.LoadChopSpr();
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        //所有数据加载在此--支持自动计算
        m_AudioMgr.LoadAllAudios();//动态音频总数据加载
        GlobalData.Instance.LoadSettings();//加载基础挑战游戏设置
        GlobalData.Instance.LoadKingof();//加载基础粉碎机配置
        GlobalData.Instance.LoadTaste();//加载味觉
        GlobalData.Instance.LoadTitle();//称号
        GlobalData.Instance.LoadReward();//reward
        GlobalData.Instance.LoadLevel();//关卡
        GlobalData.Instance.LoadAI();//ai
        GlobalData.Instance.LoadRank();//排行
        GlobalData.Instance.LoadRandomName();
        GlobalData.Instance.LoadFood();
        GlobalData.Instance.LoadChop();
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        GlobalData.Instance.LoadplayerInfo();//玩家挑战进度
        // This runs after LoadplayerInfo, so a count loaded from a previous day is cleared before
        // the check below.
        ResetDailyAds();
        // Exactly five views set the daily limit flag. Any other count leaves it false.
        if (GlobalData.Instance.dailyAdsCount == 5)
        {
            GlobalData.Instance.isDailyAds = true;
        }
        else
        {
            GlobalData.Instance.isDailyAds = false;
        }
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        // All UI prefabs are added with bFirst false, so each becomes the last child at the time
        // it is loaded.
        LoadUIByName("Fight", false);
        LoadUIByName("Guide", false);
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        LoadUIByName("Game", false);
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        LoadUIByName("Single", false);
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        LoadUIByName("Start", false);
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        //---------------------------------------以上资源加载结束---------------------------------------------------
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        //加载UI
        LoadUIByName("UI", false);//最后开启
        m_fLoadingNow++;
        m_LoadingMgr.SetProgress(m_fLoadingNow / m_fLoadingNum);
        yield return 0;
        //此处强制卸载无用数据
        UnloadResources();
        // This flag is set only after the unload step, and it enables Escape handling in Update.
        isLoadingOver = true;
        yield return 0;
    }

    void ResetDailyAds()
    {
        //每日看完5次广告后，每天零时恢复可以看广告
        if (int.Parse(System.DateTime.Now.ToString("yyyyMMdd")) != PlayerPrefs.GetInt("todayDate"))
        {
            // The day check compares today as an eight-digit yyyyMMdd integer with the stored
            // "todayDate". Any mismatch, including a stored value of 0, resets the count and saves
            // player info.
            GlobalData.Instance.dailyAdsCount = 0;
            GlobalData.Instance.isDailyAds = false;
            GlobalData.Instance.SaveplayerInfo();
        }
    }

    //加载UI
    void LoadUIByName(string name, bool bFirst = false)
    {
        // Prefabs load from Resources under "Prefeb/". A missing prefab makes the cast yield null,
        // and Instantiate then throws.
        GameObject _obj = Instantiate((GameObject)Resources.Load("Prefeb/" + name));
        _obj.transform.name = name;
        // Passing false keeps the prefab's local layout under the canvas instead of its world
        // position.
        _obj.transform.SetParent(this.transform, false);
        _obj.transform.localPosition = new Vector3(0, 0, 0);
        _obj.transform.localScale = new Vector3(1, 1, 1);
        if (bFirst)
        {
            // Moving the object to the first sibling places it behind every other child of the
            // canvas.
            _obj.transform.SetAsFirstSibling();
        }
    }

    //卸载UI
    void UnloadUIByName(string name)
    {
        // This works because LoadUIByName renames each clone to its prefab name, without the
        // "(Clone)" suffix.
        Transform _trs = this.transform.Find(name);
        if (_trs != null)
        {
            Destroy(_trs.gameObject);
            _trs = null;
        }
    }

    //卸载掉没用资源
    void UnloadResources()
    {
        // This runs once, at the end of loading, after every UI prefab has been instantiated.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
    }

    //退出游戏
    public void QuitGame(bool isCanQuit)
    {
        //退出游戏
        if (isCanQuit)
        {
            // Returning without quitting leaves the game running when the exit is declined.
            Application.Quit();
        }else
        {
            //用户取消退出
            return;
        }
    }

}
