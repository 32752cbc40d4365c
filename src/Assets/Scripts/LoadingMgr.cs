/*
 * Drives the loading screen. A caller feeds SetProgress values that move the slider and swap the
 * status text. At exactly 1 the text gives way to the enter button, whose image Update blinks.
 * Pressing the button plays a click and asks a native Android SDK class to log in; Awake
 * initialises that class at its end. The result comes back as a string to LoginResult, which opens
 * the guide on a first login, the start page otherwise, or the tips popup on failure. The popup
 * runs a small state machine in Update that triggers its Open and Close animations and hides
 * itself once closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMgr : MonoBehaviour
{
    //父节点引用
    private CanvasMgr canMgr = null;
    private AudioMgr m_AudioMgr = null;
    //UI
    private Text progress_Txt = null;//进度条文本
    private Transform slider;//进度条
    private Transform changeToStartBtn;//进入主页按钮
    
    //登录提示
    private Transform tipsWindow = null;
    private Transform tipsAnima_Trans = null;
    private Transform tipsResult = null;
    private Text tipsResult_Txt = null;
    //登录提示动画
    private Animator tipsTweenWindow = null;
    /// <summary>
    /// startTween holds while the popup is shown, endTween lasts from the return press until the
    /// close animation ends, and idle holds once the popup is hidden.
    /// </summary>
    enum TipsTweenCtrl
    {
        startTween,
        endTween,
        idle,
    }
    private TipsTweenCtrl tipsTweenCtrl;

    //控件缩放系数
    private CanvasScaler canvasScaler = null;
    /// <summary>
    /// Width over height, cast to float so the division keeps its fraction; for example, 1920 by
    /// 1080 gives about 1.78.
    /// </summary>
    private float screenScale = 0;

    //闪光
    private Image m_Color;
    private float m_ColorTimeWrite = 0;
    private float m_ColorTimeBlack = 0;
    private float m_StartWrite = 0.6f;
    private float m_StartBlack = 0.4f;
    private bool m_Changed = true;

    private bool isLogin = true;
    private bool isRealName = true;

    private void Awake()
    {
        //获取控件缩放系数
        screenScale = (float)Screen.width / (float)Screen.height;
        canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        //声音播放
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();

        //获取UI组件
        slider = transform.Find("Slider");
        // These path lookups need the named children to exist, because Find returns null otherwise
        // and the next Find or GetComponent call throws.
        changeToStartBtn = transform.Find("ChangeToStart");
        m_Color = changeToStartBtn.transform.Find("Image").GetComponent<Image>();
        //父节点引用
        canMgr = transform.parent.GetComponent<CanvasMgr>();

        //登录提示
        tipsWindow = transform.Find("Tips");
        tipsAnima_Trans = tipsWindow.Find("TipsAnima");
        tipsResult = tipsAnima_Trans.Find("TipsResult");
        tipsResult_Txt = tipsResult.Find("TipsResultText").GetComponent<Text>();
        tipsTweenWindow = tipsAnima_Trans.GetComponent<Animator>();

        //获取文字
        progress_Txt = transform.Find("Text").GetComponent<Text>();
        progress_Txt.text = "正在熬制锅底...";

        // Runs last, after every UI reference above has been assigned.
        GotoAndroidInit();
    }

    private void Update()
    {
        //文字闪光
        if (!m_Changed)
        {
            // m_Changed starts true, so the first phase waits just over m_StartBlack (0.4 s) and
            // sets alpha 1. The next phase waits just over m_StartWrite (0.6 s) and sets alpha 0.
            // The result is a cycle of about 1 s, with the image visible for 0.6 s of it.
            m_ColorTimeWrite += Time.deltaTime;
            if (m_ColorTimeWrite > m_StartWrite)
            {
                m_Color.color = new Color(1, 1, 1, 0);
                m_ColorTimeWrite = 0;
                m_Changed = true;
            }
        }
        else
        {
            m_ColorTimeBlack += Time.deltaTime;
            if (m_ColorTimeBlack > m_StartBlack)
            {
                m_Color.color = new Color(1, 1, 1, 1);
                m_ColorTimeBlack = 0;
                m_Changed = false;
            }
        }

        // The popup logic runs only while the window is active; LoginFailed and RealNameFailed
        // switch it on.
        if (tipsWindow.gameObject.activeSelf)
        {
            switch(tipsTweenCtrl)
            {
                // SetTrigger is called again on every frame while the state stays startTween.
                case TipsTweenCtrl.startTween:
                    //打开动画
                    tipsTweenWindow.SetTrigger("Open");
                    break;
                case TipsTweenCtrl.endTween:
                    //关闭动画
                    tipsTweenWindow.SetTrigger("Close");
                    // Closing is detected when the animated scale reaches exactly zero, so the
                    // Close animation must end there or the window stays in endTween. The scale is
                    // then put back to one so the panel is not left invisible when it is reopened.
                    if (tipsAnima_Trans.localScale == Vector3.zero)
                    {
                        tipsAnima_Trans.localScale = Vector3.one;
                        tipsTweenCtrl = TipsTweenCtrl.idle;
                        tipsWindow.gameObject.SetActive(false);
                    }
                    break;
                case TipsTweenCtrl.idle:
                    break;
            }
        }
    }

    public void SetProgress(float fProgress)
    {
        // Returns quietly if called before Awake has found the slider.
        if (null == slider)
        {
            return;
        }
        //设置进度条
        slider.GetComponent<Slider>().value = fProgress;

        //几种状况显示字体和按钮
        if (fProgress >= 0.25 && fProgress < 0.5)
        {
            // The text changes by band: below 0.25 the Awake text stays, and [0.25, 0.5), [0.5,
            // 0.9) and [0.9, 1) each set their own message. For example, 0.6 picks the second
            // message. Values above 1 change nothing.
            progress_Txt.text = "正在准备食材...";
        }
        else if (fProgress >= 0.5 && fProgress < 0.9f)
        {
            progress_Txt.text = "正在铺设桌布...";
        }
        else if (fProgress >= 0.9f && fProgress < 1)
        {
            progress_Txt.text = "准备完毕,等待客人入座...";
        }
        else if (fProgress == 1)
        {
            // The exact equality means the caller must pass exactly 1 for the enter button to
            // appear.
            progress_Txt.gameObject.SetActive(false);
            changeToStartBtn.gameObject.SetActive(true);
        }
    }

    public void AnimaOver()
    {
        // Audio loading is started on the parent CanvasMgr before the rest of the loading.
        canMgr.StartLoadAudio();
        canMgr.StartToLoadOthers();
    }

    public void changeToStart()
    {
        // The click plays before control passes to the native login.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        GotoAndroidLogin();
    }

    public void GotoAndroidInit()
    {
        Debug.Log("====go to android init=========");
        // Fetches the current activity from Unity's player class and passes it to a static method
        // on the SDK class.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass pc = new AndroidJavaClass("com.snow.cn.sdk.demo.activity.VivoOfflineSdkImp");
        pc.CallStatic("vivoInit", activity);
    }
    public void GotoAndroidLogin()
    {
        Debug.Log("====go to android login=========");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass pc = new AndroidJavaClass("com.snow.cn.sdk.demo.activity.VivoOfflineSdkImp");
        // Passes this object's name and the method name LoginResult. UnitySendMessage uses that
        // pair to deliver a string to a method on a named GameObject.
        pc.CallStatic("vivoLogin", activity, gameObject.name, "LoginResult");  
    }

    private void LoginResult(string result)
    {
        // Only the exact string success counts; any other text goes to LoginFailed, and a null
        // result throws on Equals.
        if (result.Equals("success"))
        {
            Debug.Log("login success");
            // An m_FirstLogin of 0 saves the reward and shows the guide, while this loading panel
            // stays active underneath.
            if (GlobalData.Instance.m_FirstLogin == 0)
            {
                Transform guide = transform.parent.Find("Guide");
                GlobalData.Instance.SaveReward();
                guide.gameObject.SetActive(true);
                // As the last sibling, the guide draws after the other panels in the canvas and
                // covers them.
                guide.SetAsLastSibling();
            }
            else
            {
                // Later logins open the Start panel and hide the loading screen.
                Transform canvas = transform.parent;
                canvas.Find("Start").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else
        {
            LoginFailed();
        }
    }

    public void PrtessTipsReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Update then fires Close and deactivates the window once its scale reaches zero.
        tipsTweenCtrl = TipsTweenCtrl.endTween;
    }

    public void LoginFailed()
    {
        tipsWindow.gameObject.SetActive(true);
        // The text is set before the state changes, so the popup opens already showing the failure
        // message.
        tipsResult_Txt.text = "登录失败";
        tipsTweenCtrl = TipsTweenCtrl.startTween;
    }

    public void RealNameFailed()
    {
        tipsWindow.gameObject.SetActive(true);
        tipsResult_Txt.text = "实名验证失败\n请完成实名验证";
        tipsTweenCtrl = TipsTweenCtrl.startTween;
    }

    public void GetIsLogin(bool login)
    {
        // These setters only store the flags they are given.
        isLogin = login;
    }
    public void GetIsRealName(bool realName)
    {
        isRealName = realName;
    }

}
