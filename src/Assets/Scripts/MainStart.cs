/*
 * Runs the start screen. Awake looks up every UI child by name once, and Update then scrolls
 * looping wave strips and drifting bubbles each frame. Gold and point totals are drawn as
 * per-digit sprites. The menu, theme, rival, chopsticks and ad panels open at once, but closing is
 * deferred: a return button only sets tweenCtrl, and Update keeps firing the panel's Close trigger
 * until its animated image reaches zero scale, then hides it and restores the main buttons.
 * Rewarded videos are requested through a static Java call. The success, skip, fail and not-ready
 * handlers fan results out by checking ad flags held here, on the four CollectionCtrl panels and
 * on UICtrl, and rewards are written to the GlobalData singleton and saved.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;


/// <summary>
/// Expects a parent that carries CanvasScaler and AudioMgr components and has children named UI,
/// Single and Game. Awake and the mode-switch methods find these by their exact names, so a renamed
/// object shows up as a null reference the first time it is used.
/// </summary>
public class MainStart : MonoBehaviour {

    /// <summary>
    /// States of the deferred close that Update steps through. A new return press overwrites the
    /// state, so only one close is tracked at a time, and idle means there is nothing to do.
    /// </summary>
    enum TweenCtrl {
        menuClose,
        themeClose,
        rivalClose,
        chopClose,
        adsClose,
        idle
    }

    /// <summary>
    /// Reset to idle in Awake, OnEnable and OnDisable, and again whenever a close finishes.
    /// </summary>
    private TweenCtrl tweenCtrl;
    //startinterface
    private Transform startInterface;
    private Transform startCN;
    private Transform startEN;

    //封装在prefab中搜索的物体
    private float screenScale = 0f;
    private Transform m_UI = null;
    private UICtrl m_UICtrl = null;
    private Transform settings = null;
    private Transform rank = null;
    private AudioMgr m_AudioMgr = null;
    /// <summary>
    /// Update reads the tweenWindow_MenuBack and tweenWindow_Scroll animators from these four panel
    /// controllers, and the ad handlers below write directly into their ad flags and result text.
    /// </summary>
    private CollectionCtrl m_CollCtrl_Menu = null;
    private CollectionCtrl m_CollCtrl_Theme = null;
    private CollectionCtrl m_CollCtrl_Rival = null;
    private CollectionCtrl m_CollCtrl_Chop = null;
    private Transform background = null;
    private Transform titleCN = null;
    /// <summary>
    /// Each wave band is a pair of strips, the plain name and the one with suffix 1, placed side by
    /// side so that one can wrap past the other.
    /// </summary>
    private Transform waveUpOne = null;
    private Transform waveUpOne1 = null;
    private Transform waveUpTwo = null;
    private Transform waveUpTwo1 = null;
    private Transform waveDownOne = null;
    private Transform waveDownOne1 = null;
    private Transform waveDownTwo = null;
    private Transform waveDownTwo1 = null;
    /// <summary>
    /// Six bubbles drift on their own, each with its own speed and travel limit set in Update.
    /// </summary>
    private Transform qiPao1 = null;
    private Transform qiPao2 = null;
    private Transform qiPao3 = null;
    private Transform qiPao4 = null;
    private Transform qiPao5 = null;
    private Transform qiPao6 = null;
    private Transform verTxt = null;
    private Transform buttons = null;
    private Transform settingBtn = null;
    private Transform rankBtn = null;
    private Transform goldAdsBtn = null;

    /// <summary>
    /// ViewAds is the ad window. The Animator on its AdsAnima child opens and closes it, and the
    /// adsClose branch in Update waits for AdsAnima's scale to reach zero before hiding ViewAds.
    /// </summary>
    private Transform viewAds = null;
    private Transform adsAnima_Trans = null;
    private Transform viewAdsResult = null;
    /// <summary>
    /// viewAdsMain_Txt holds the prompt shown before watching, and viewAdsResult_Txt the outcome
    /// shown afterwards in the separate AdsResult part.
    /// </summary>
    private Text viewAdsResult_Txt = null;
    private Animator adsAnima = null;
    private Transform viewAdsMain = null;
    private Text viewAdsMain_Txt = null;


    private Transform menusCollection = null;
    private Transform themeCollection = null;
    private Transform rivalCollection = null;
    private Transform chopsticksCollection = null;

    //弯曲背景动画
    private float speedOne = 15;
    /// <summary>
    /// speedOne and speedTwo are units per second fed to Translate. speedOne drives the first wave
    /// band and bubbles 1, 2 and 5, and speedTwo drives the second band and bubbles 3, 4 and 6.
    /// </summary>
    private float speedTwo = 20;
    /// <summary>
    /// distanceOneX and distanceTwoX are how far to the negative side a strip may travel before it
    /// wraps. Awake computes them from the strip width and the screen width.
    /// </summary>
    private float distanceOneX = 0;
    private float distanceTwoX = 0;
    private float waveDownOneWidthHalf = 0;
    private float waveDownOneHeightHalf = 0;
    private float waveDownTwoWidthHalf = 0;
    private float waveDownTwoHeightHalf = 0;

    //弯曲背景初始位置
    private Vector3 downOneDefaultPos;
    /// <summary>
    /// Starting strip positions are computed in Awake rather than read from the scene, placing the
    /// first strip of each pair so that its left edge sits at minus half the screen width.
    /// </summary>
    private Vector3 downOne1DefaultPos;
    private Vector3 downTwoDefaultPos;
    private Vector3 downTwo1DefaultPos;
    private Vector3 upOneDefaultPos;
    private Vector3 upOne1DefaultPos;
    private Vector3 upTwoDefaultPos;
    private Vector3 upTwo1DefaultPos;

    //气泡动画
    private Vector3 qiPao1DefaultPos;
    /// <summary>
    /// These hold each bubble's current start point. Update measures travel from here and
    /// overwrites the value with the respawn point.
    /// </summary>
    private Vector3 qiPao2DefaultPos;
    private Vector3 qiPao3DefaultPos;
    private Vector3 qiPao4DefaultPos;
    private Vector3 qiPao5DefaultPos;
    private Vector3 qiPao6DefaultPos;

    //数码管
    [HideInInspector]
    public List<Sprite> number_Spr = null;
    /// <summary>
    /// Centre of the digit row. Digits are offset from it in steps of 15 so that the row stays
    /// centred on x = -50 for any number of digits.
    /// </summary>
    private Vector3 defaultPos = new Vector3(-50, 0, 0);


    //解锁同屏对战
    private Image PVPImage = null;
    /// <summary>
    /// Awake loads both sprites, and UnlockPVP swaps the two-player button from the locked one to
    /// the unlocked one.
    /// </summary>
    private Sprite PVPLock = null;
    private Sprite PVPUnLock = null;


    ///完成广告后引起的画面比例问题
    private float standardWidth = 750;  //基准宽度
    private float standardHeight = 1334;  // 准高度
    private float deviceWidth = 0; // 设备宽度
    private float deviceHeight = 0; // 设备高度  
    /// <summary>
    /// Stays 0 when the device is at least as wide as the 750:1334 reference; otherwise it holds
    /// the ratio of the reference aspect to the device aspect. Start only tests whether it is zero.
    /// </summary>
    private float adjustor = 0;  // 调整参数
    private float standardAspect = 0; // 基准屏幕宽高比
    private float deviceAspect = 0; // 设备屏幕的宽高比
    /// <summary>
    /// True while a PVP-unlock video is pending. ShowPVPUnlockAds sets it; PressStartViewAds,
    /// UnlockPVP and the skip, fail and not-ready handlers clear it.
    /// </summary>
    private bool isShowPVPAds = false;


    private string zoneid = "video";
    /// <summary>
    /// True while a gold-reward video started from this screen is pending. ShowVideo sets it, and
    /// whichever result handler runs clears it.
    /// </summary>
    private bool isMainAds = false;

    private CanvasScaler canvasScaler = null;

    /// <summary>
    /// Play-mode flags. SinglePlay and Single set them for one-player mode, and DefenPlay sets them
    /// for two-player mode.
    /// </summary>
    [HideInInspector]
    public bool singlemodel = false;

    [HideInInspector]
    public bool doublemodel = false;

    //金币面板
    private Transform gold = null;
    /// <summary>
    /// Image0 shows the units digit and Image4 the ten-thousands digit; the gold_Score fields keep
    /// the digits drawn last.
    /// </summary>
    private Transform goldNumber0 = null;
    private Transform goldNumber1 = null;
    private Transform goldNumber2 = null;
    private Transform goldNumber3 = null;
    private Transform goldNumber4 = null;
    private int gold_Score1 = 0;
    private int gold_Score10 = 0;
    private int gold_Score100 = 0;
    private int gold_Score1000 = 0;
    private int gold_Score10000 = 0;

    //关卡面板
    private Transform point = null;
    /// <summary>
    /// Same five-image layout as the gold panel, used for the point total.
    /// </summary>
    private Transform pointNumber0 = null;
    private Transform pointNumber1 = null;
    private Transform pointNumber2 = null;
    private Transform pointNumber3 = null;
    private Transform pointNumber4 = null;
    private int point_Score1 = 0;
    private int point_Score10 = 0;
    private int point_Score100 = 0;
    private int point_Score1000 = 0;
    private int point_Score10000 = 0;

    //广告ID
    private string[] adsBlockID = { "<ad-block-id-0>", // 返回主菜单        0
                                    "<ad-block-id-1>", // 进入菜单          1
                                    "<ad-block-id-2>", // 进入主题          2
                                    "<ad-block-id-3>", // 返回主题菜单      3
                                    "<ad-block-id-4>", // 进入竞技场        4
                                    "<ad-block-id-5>" }; // 返回竞技场菜单    5


    /// <summary>
    /// Resolves every child reference once, loads the digit and PVP sprites from Resources, lays
    /// out the wave strips and draws the totals. OnEnable, Update and every handler rely on these
    /// lookups having succeeded.
    /// </summary>
    void Awake () {
        tweenCtrl = TweenCtrl.idle;

        canvasScaler = transform.parent.GetComponent<CanvasScaler>();

        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();

        // UI is a sibling of this object, not a child, so it is found through the parent.
        m_UI = transform.parent.Find("UI");
        m_UICtrl = m_UI.GetComponent<UICtrl>();
        settings = m_UI.Find("Settings");
        rank = m_UI.Find("Rank");
        startInterface = transform.Find("StartInterface");
        background = startInterface.transform.Find("Background01");
        titleCN = background.Find("TitleCN");
        waveUpOne = titleCN.Find("WaveUpOne");
        waveUpOne1 = titleCN.Find("WaveUpOne1");
        waveUpTwo = titleCN.Find("WaveUpTwo");
        waveUpTwo1 = titleCN.Find("WaveUpTwo1");
        waveDownOne = titleCN.Find("WaveDownOne");
        waveDownOne1 = titleCN.Find("WaveDownOne1");
        waveDownTwo = titleCN.Find("WaveDownTwo");
        waveDownTwo1 = titleCN.Find("WaveDownTwo1");
        qiPao1 = titleCN.Find("qipao1");
        qiPao2 = titleCN.Find("qipao2");
        qiPao3 = titleCN.Find("qipao3");
        qiPao4 = titleCN.Find("qipao4");
        qiPao5 = titleCN.Find("qipao5");
        qiPao6 = titleCN.Find("qipao6");
        buttons = startInterface.transform.Find("Buttons");
        settingBtn = buttons.Find("Settings");
        rankBtn = buttons.Find("Rank");
        goldAdsBtn = buttons.Find("Button");
        // Only the Image of the two-player start button is kept, so that UnlockPVP can replace its
        // sprite.
        PVPImage = buttons.Find("Start2pCN").GetComponent<Image>();
        verTxt = startInterface.transform.Find("VerText");
        // Replaces whatever text the label has in the scene with a fixed string.
        verTxt.GetComponent<Text>().text = "Ver 1.0.2";

        viewAds = transform.Find("ViewAds");
        adsAnima_Trans = viewAds.Find("AdsAnima");
        viewAdsMain = adsAnima_Trans.Find("Background");
        viewAdsMain_Txt = viewAdsMain.Find("AdsResultText").GetComponent<Text>();
        viewAdsResult = adsAnima_Trans.Find("AdsResult");
        viewAdsResult_Txt = viewAdsResult.Find("AdsResultText").GetComponent<Text>();
        adsAnima = adsAnima_Trans.GetComponent<Animator>();

        menusCollection = transform.Find("Menus");
        themeCollection = transform.Find("Theme");
        rivalCollection = transform.Find("Rival");
        chopsticksCollection = transform.Find("Chopsticks");
        m_CollCtrl_Menu = menusCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Theme = themeCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Rival = rivalCollection.GetComponent<CollectionCtrl>();
        m_CollCtrl_Chop = chopsticksCollection.GetComponent<CollectionCtrl>();

        // Worked example for band one, with a strip 2000 wide on a screen 750 wide: the half width
        // is 1000, the first strip sits at x = 1000 - 375 = 625 so its left edge is at -375, the
        // second sits at 2000 + 625 = 2625 directly to its right, and distanceOneX = 2000 - 625 =
        // 1375.
        waveDownOneWidthHalf = waveDownOne.GetComponent<RectTransform>().rect.width * 0.5f;
        waveDownOneHeightHalf = waveDownOne.GetComponent<RectTransform>().rect.height * 0.5f;
        distanceOneX = waveDownOneWidthHalf * 2 - (waveDownOneWidthHalf - Screen.width * 0.5f);
        downOneDefaultPos = new Vector3(waveDownOneWidthHalf - Screen.width * 0.5f, waveDownOne.localPosition.y, 0);
        downOne1DefaultPos = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - Screen.width * 0.5f), waveDownOne1.localPosition.y, 0);

        // Band two uses the same formulas with the WaveDownTwo size.
        waveDownTwoWidthHalf = waveDownTwo.GetComponent<RectTransform>().rect.width * 0.5f;
        waveDownTwoHeightHalf = waveDownTwo.GetComponent<RectTransform>().rect.height * 0.5f;
        distanceTwoX = waveDownTwoWidthHalf * 2 - (waveDownTwoWidthHalf - Screen.width * 0.5f);
        downTwoDefaultPos = new Vector3(waveDownTwoWidthHalf - Screen.width * 0.5f, waveDownTwo.localPosition.y, 0);
        downTwo1DefaultPos = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - Screen.width * 0.5f), waveDownTwo1.localPosition.y, 0);

        // The up strips take the down strips' widths, not their own. Each up strip therefore
        // shares its down counterpart's x layout and wrap distance, while keeping its own y.
        upOneDefaultPos = new Vector3(waveDownOneWidthHalf - Screen.width * 0.5f, waveUpOne.localPosition.y, 0);
        upOne1DefaultPos = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - Screen.width * 0.5f), waveUpOne1.localPosition.y, 0);
        upTwoDefaultPos = new Vector3(waveDownTwoWidthHalf - Screen.width * 0.5f, waveUpTwo.localPosition.y, 0);
        upTwo1DefaultPos = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - Screen.width * 0.5f), waveUpTwo1.localPosition.y, 0);

        // The computed layout is applied now, so the strips start from it rather than from their
        // scene positions.
        waveDownOne.localPosition = downOneDefaultPos;
        waveDownOne1.localPosition = downOne1DefaultPos;
        waveDownTwo.localPosition = downTwoDefaultPos;
        waveDownTwo1.localPosition = downTwo1DefaultPos;
        waveUpOne.localPosition = upOneDefaultPos;
        waveUpOne1.localPosition = upOne1DefaultPos;
        waveUpTwo.localPosition = upTwoDefaultPos;
        waveUpTwo1.localPosition = upTwo1DefaultPos;
       
        // Bubbles, unlike waves, start wherever the scene placed them.
        qiPao1DefaultPos = qiPao1.localPosition;
        qiPao2DefaultPos = qiPao2.localPosition;
        qiPao3DefaultPos = qiPao3.localPosition;
        qiPao4DefaultPos = qiPao4.localPosition;
        qiPao5DefaultPos = qiPao5.localPosition;
        qiPao6DefaultPos = qiPao6.localPosition;

      
        gold = transform.Find("Gold");
        goldNumber0 = gold.Find("Image0");
        goldNumber1 = gold.Find("Image1");
        goldNumber2 = gold.Find("Image2");
        goldNumber3 = gold.Find("Image3");
        goldNumber4 = gold.Find("Image4");

        point = transform.Find("Point");
        pointNumber0 = point.Find("Image0");
        pointNumber1 = point.Find("Image1");
        pointNumber2 = point.Find("Image2");
        pointNumber3 = point.Find("Image3");
        pointNumber4 = point.Find("Image4");

        // ShowGoldNumber and ShowPointNumber index number_Spr by digit value, so entry i must be
        // the sprite for digit i. The list must already exist when Awake runs, because this loop
        // only appends to it.
        for (int i = 0; i < 10; i++) {
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
        }
        PVPLock = Resources.Load("Textures/UI/Start/btn_tongPingDuiZhanSuo", typeof(Sprite)) as Sprite;
        PVPUnLock = Resources.Load("Textures/UI/Start/btn_shuangren", typeof(Sprite)) as Sprite;

        // The totals are also drawn by OnEnable, which runs after Awake when the object first
        // becomes active.
        GetPlayerInfo();
    }

    /// <summary>
    /// Runs once, after Awake and OnEnable. It moves the top controls down for two specific screen
    /// heights and picks the CanvasScaler match mode from the device aspect ratio.
    /// </summary>
    void Start () {
        deviceWidth = Screen.width;
        deviceHeight = Screen.height;
        standardAspect = standardWidth / standardHeight;
        deviceAspect = deviceWidth / deviceHeight;

        // Only these two exact pixel heights trigger the move. The three top buttons and the gold
        // and point panels each drop 100 local units, once.
        if (deviceHeight == 2436 || deviceHeight == 2688) {
            settingBtn.localPosition = new Vector3(settingBtn.localPosition.x, settingBtn.localPosition.y - 100, settingBtn.localPosition.z);
            rankBtn.localPosition = new Vector3(rankBtn.localPosition.x, rankBtn.localPosition.y - 100, rankBtn.localPosition.z);
            goldAdsBtn.localPosition = new Vector3(goldAdsBtn.localPosition.x, goldAdsBtn.localPosition.y - 100, goldAdsBtn.localPosition.z);

            gold.localPosition = new Vector3(gold.localPosition.x, gold.localPosition.y - 100, gold.localPosition.z);
            point.localPosition = new Vector3(point.localPosition.x, point.localPosition.y - 100, point.localPosition.z);
        }

        // 计算画面比例
        if (deviceAspect < standardAspect) {
            // Example: standardAspect = 750/1334 ≈ 0.562. A 1080x2340 screen gives ≈ 0.462, so
            // adjustor ≈ 1.22. A 1080x1920 screen gives 0.5625, which is not smaller, so adjustor
            // stays 0.
            adjustor = standardAspect / deviceAspect;
        }
        
        // Screens narrower than the reference match width (0); all others match height (1).
        // adjustor is written only above and starts at 0, so the choice depends only on the aspect
        // at Start.
        if (adjustor == 0) {
            canvasScaler.matchWidthOrHeight = 1.0f;
        } else {
            canvasScaler.matchWidthOrHeight = 0.0f;
        }
    }

    /// <summary>
    /// Runs on each activation. It drops any half-finished close, redraws the totals from
    /// GlobalData and turns the wave strips back on.
    /// </summary>
    private void OnEnable() {
        tweenCtrl = TweenCtrl.idle;
        GetPlayerInfo();
        waveDownOne.gameObject.SetActive(true);
        waveDownOne1.gameObject.SetActive(true);
        waveDownTwo.gameObject.SetActive(true);
        waveDownTwo1.gameObject.SetActive(true);
        waveUpOne.gameObject.SetActive(true);
        waveUpOne1.gameObject.SetActive(true);
        waveUpTwo.gameObject.SetActive(true);
        waveUpTwo1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clearing the state here keeps a pending close from resuming on the next activation. The wave
    /// strips keep their positions while they are hidden.
    /// </summary>
    void OnDisable() {
        tweenCtrl = TweenCtrl.idle;
        waveDownOne.gameObject.SetActive(false);
        waveDownOne1.gameObject.SetActive(false);
        waveDownTwo.gameObject.SetActive(false);
        waveDownTwo1.gameObject.SetActive(false);
        waveUpOne.gameObject.SetActive(false);
        waveUpOne1.gameObject.SetActive(false);
        waveUpTwo.gameObject.SetActive(false);
        waveUpTwo1.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each frame handles two debug keys, the wave and bubble animation, and then one step of the
    /// deferred close. The animation runs whenever this object is active, whatever panel is open.
    /// </summary>
    void Update() {
        // Key P grants test resources through Cheat; key O sets gold to 1 through MinusGold.
        if(Input.GetKeyDown(KeyCode.P))
        {
            Cheat();
        }

        if(Input.GetKeyDown(KeyCode.O))
        {
            MinusGold();        
        }

        //弯曲背景动画
        waveDownOne.Translate(Vector3.right * Time.deltaTime * speedOne);
        // Translate moves along each strip's own axes by default, so the on-screen direction
        // depends on the strip's rotation in the scene. Time.deltaTime makes the speed per second.
        waveDownOne1.Translate(Vector3.right * Time.deltaTime * speedOne);

        // Once a strip is at or beyond -distanceOneX, it moves to the partner's starting slot plus
        // the overshoot. With the Awake example, x = -1380 gives 2000 + 625 + (-1380 + 1375) =
        // 2620, so the extra 5 units of this frame are kept and the seam between the pair does not
        // drift.
        if (waveDownOne.localPosition.x <= -distanceOneX) {
            waveDownOne.localPosition = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - deviceWidth * 0.5f) + (waveDownOne.localPosition.x + distanceOneX), waveDownOne.localPosition.y, 0);
        }

        if (waveDownOne1.localPosition.x <= -distanceOneX) {
            waveDownOne1.localPosition = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - deviceWidth * 0.5f) + (waveDownOne1.localPosition.x + distanceOneX), waveDownOne1.localPosition.y, 0);
        }
        
        // Band two uses speedTwo and distanceTwoX, so the two bands scroll at different rates.
        waveDownTwo.Translate(Vector3.right * Time.deltaTime * speedTwo);
        waveDownTwo1.Translate(Vector3.right * Time.deltaTime * speedTwo);

        if (waveDownTwo.localPosition.x <= -distanceTwoX) {
            waveDownTwo.localPosition = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - deviceWidth * 0.5f) + (waveDownTwo.localPosition.x + distanceTwoX), waveDownTwo.localPosition.y, 0);
        }

        if (waveDownTwo1.localPosition.x <= -distanceTwoX) {
            waveDownTwo1.localPosition = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - deviceWidth * 0.5f) + (waveDownTwo1.localPosition.x + distanceTwoX), waveDownTwo1.localPosition.y, 0);
        }

        // The up strips translate along -x at the band's speed and wrap with the same formula as
        // their band's down strips.
        waveUpOne.Translate(Vector3.left * Time.deltaTime * speedOne);
        waveUpOne1.Translate(Vector3.left * Time.deltaTime * speedOne);


        if (waveUpOne.localPosition.x <= -distanceOneX) {
            waveUpOne.localPosition = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - deviceWidth * 0.5f) + (waveUpOne.localPosition.x + distanceOneX), waveUpOne.localPosition.y, 0);
        }

        if (waveUpOne1.localPosition.x <= -distanceOneX) {
            waveUpOne1.localPosition = new Vector3(waveDownOneWidthHalf * 2 + (waveDownOneWidthHalf - deviceWidth * 0.5f) + (waveUpOne1.localPosition.x + distanceOneX), waveUpOne1.localPosition.y, 0);
        }
        
        waveUpTwo.Translate(Vector3.left * Time.deltaTime * speedTwo);
        waveUpTwo1.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (waveUpTwo.localPosition.x <= -distanceTwoX) {
            waveUpTwo.localPosition = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - deviceWidth * 0.5f) + (waveUpTwo.localPosition.x + distanceTwoX), waveUpTwo.localPosition.y, 0);
        }

        if (waveUpTwo1.localPosition.x <= -distanceTwoX) {
            waveUpTwo1.localPosition = new Vector3(waveDownTwoWidthHalf * 2 + (waveDownTwoWidthHalf - deviceWidth * 0.5f) + (waveUpTwo1.localPosition.x + distanceTwoX), waveUpTwo1.localPosition.y, 0);
        }

        //气泡动画
        qiPao1.Translate(Vector3.left * Time.deltaTime * speedOne);
        // Bubble 1 travels until it is 2.5 screen widths from its start point, which is 1875 units
        // on a screen 750 wide. It then jumps back to its start x at a random height within half
        // the screen height of the centre, and that spot becomes the new start point.
        if (Vector3.Distance(qiPao1DefaultPos, qiPao1.localPosition) >= deviceWidth * 2.5f) {
            qiPao1.localPosition = new Vector3(qiPao1DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao1DefaultPos.z);
            qiPao1DefaultPos = qiPao1.localPosition;
        }
        qiPao2.Translate(Vector3.left * Time.deltaTime * speedOne);
        // The other bubbles measure against Screen.width, with limits of 1.5, 1.5, 3, 2.3 and 2
        // widths for bubbles 2 to 6, so their respawns are staggered.
        if (Vector3.Distance(qiPao2DefaultPos, qiPao2.localPosition) >= Screen.width * 1.5f) {
            qiPao2.localPosition = new Vector3(qiPao2DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao2DefaultPos.z);
            qiPao2DefaultPos = qiPao2.localPosition;
        }
        qiPao3.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao3DefaultPos, qiPao3.localPosition) >= Screen.width * 1.5f) {
            qiPao3.localPosition = new Vector3(qiPao3DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao3DefaultPos.z);
            qiPao3DefaultPos = qiPao3.localPosition;
        }

        qiPao4.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao4DefaultPos, qiPao4.localPosition) >= Screen.width * 3) {
            qiPao4.localPosition = new Vector3(qiPao4DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao4DefaultPos.z);
            qiPao4DefaultPos = qiPao4.localPosition;
        }
        qiPao5.Translate(Vector3.left * Time.deltaTime * speedOne);
        if (Vector3.Distance(qiPao5DefaultPos, qiPao5.localPosition) >= Screen.width * 2.3f) {
            qiPao5.localPosition = new Vector3(qiPao5DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao5DefaultPos.z);
            qiPao5DefaultPos = qiPao5.localPosition;
        }
        qiPao6.Translate(Vector3.left * Time.deltaTime * speedTwo);
        if (Vector3.Distance(qiPao6DefaultPos, qiPao6.localPosition) >= Screen.width * 2) {
            qiPao6.localPosition = new Vector3(qiPao6DefaultPos.x, Random.Range(-deviceHeight * 0.5f, deviceHeight * 0.5f), qiPao6DefaultPos.z);
            qiPao6DefaultPos = qiPao6.localPosition;
        }

        // The close state advances only while at least one panel or the ad window is active. With
        // all of them hidden, any set state waits until one of them opens.
        if(menusCollection.gameObject.activeSelf || rivalCollection.gameObject.activeSelf || themeCollection.gameObject.activeSelf||chopsticksCollection.gameObject.activeSelf|| viewAds.gameObject.activeSelf) {
            // Each close branch sets its Close triggers again every frame until the watched scale
            // equals Vector3.zero exactly. The closing animation must end at a scale of exactly
            // zero for the branch to finish.
            switch (tweenCtrl) {
                case TweenCtrl.menuClose: {
                        m_CollCtrl_Menu.tweenWindow_MenuBack.SetTrigger("Close");
                        m_CollCtrl_Menu.tweenWindow_Scroll.SetTrigger("Close");
                        // Once the image is hidden, the panel turns off and the main buttons and
                        // version label come back. The digits are cleared and redrawn from
                        // GlobalData, so they reflect any change made while the panel was open,
                        // and the state returns to idle.
                        if (menusCollection.Find("MenuImage").transform.localScale == Vector3.zero) {
                            menusCollection.gameObject.SetActive(false);
                            buttons.gameObject.SetActive(true);
                            verTxt.gameObject.SetActive(true);
                            ResetNumImage();
                            GetPlayerInfo();
                            tweenCtrl = TweenCtrl.idle;
                        }
                        break;
                    }
                // Same sequence as the menu branch, for the theme panel.
                case TweenCtrl.themeClose: {
                        m_CollCtrl_Theme.tweenWindow_MenuBack.SetTrigger("Close");
                        m_CollCtrl_Theme.tweenWindow_Scroll.SetTrigger("Close");
                        if (themeCollection.Find("MenuImage").transform.localScale == Vector3.zero) {
                            themeCollection.gameObject.SetActive(false);
                            buttons.gameObject.SetActive(true);
                            verTxt.gameObject.SetActive(true);
                            ResetNumImage();
                            GetPlayerInfo();
                            tweenCtrl = TweenCtrl.idle;
                        }
                        break;
                    }
                // Same sequence, for the rival panel.
                case TweenCtrl.rivalClose: {
                        m_CollCtrl_Rival.tweenWindow_MenuBack.SetTrigger("Close");
                        m_CollCtrl_Rival.tweenWindow_Scroll.SetTrigger("Close");
                        if (rivalCollection.Find("MenuImage").transform.localScale == Vector3.zero) {
                            rivalCollection.gameObject.SetActive(false);
                            buttons.gameObject.SetActive(true);
                            verTxt.gameObject.SetActive(true);
                            ResetNumImage();
                            GetPlayerInfo();
                            tweenCtrl = TweenCtrl.idle;
                        }
                        break;
                    }
                // Same sequence, for the chopsticks panel.
                case TweenCtrl.chopClose: {
                        m_CollCtrl_Chop.tweenWindow_MenuBack.SetTrigger("Close");
                        m_CollCtrl_Chop.tweenWindow_Scroll.SetTrigger("Close");
                        if (chopsticksCollection.Find("MenuImage").transform.localScale == Vector3.zero) {
                            chopsticksCollection.gameObject.SetActive(false);
                            buttons.gameObject.SetActive(true);
                            verTxt.gameObject.SetActive(true);
                            ResetNumImage();
                            GetPlayerInfo();
                            tweenCtrl = TweenCtrl.idle;
                        }
                        break;
                    }
                // The ad window waits on AdsAnima's own scale. It also hides the result part, so
                // the next open starts without the old result showing.
                case TweenCtrl.adsClose: {
                        adsAnima.SetTrigger("Close");
                        if(adsAnima_Trans.localScale == Vector3.zero) {
                            viewAds.gameObject.SetActive(false);
                            if (viewAdsResult.gameObject.activeSelf) {
                                viewAdsResult.gameObject.SetActive(false);
                            }
                            tweenCtrl = TweenCtrl.idle;
                        }
                        break;
                    }
                case TweenCtrl.idle: break;
            }

        }

    }

    /// <summary>
    /// Clamps for display only. Values from 0 to 99999 show as they are; anything else, negatives
    /// included, shows as 99999. GlobalData itself is left unchanged.
    /// </summary>
    private void GetPlayerInfo() {
        if(GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999) {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        } else {
            ShowGoldNumber(99999);
        }
        if(GlobalData.Instance.Playerintegral >= 0 && GlobalData.Instance.Playerintegral <= 99999) {
            ShowPointNumber(GlobalData.Instance.Playerintegral);
        }else {
            ShowPointNumber(99999);
        }
    }

    //加载菜单界面
    public void PressMenus() {
        // Opening is immediate: the main buttons and version label hide and the panel activates.
        // Closing goes through PressMenusReturn and Update instead.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        // The next line moves the panel to just before Gold among its siblings, so the gold panel,
        // drawn later, stays on top. With siblings [A, Menus, B, Gold], Gold's index 3 gives a
        // target of 2, and the order becomes [A, B, Menus, Gold].
        menusCollection.gameObject.SetActive(true);
        // 菜单在Start中渲染在金币界面之下
        menusCollection.transform.SetSiblingIndex(gold.GetSiblingIndex()-1);
    }

    public void PressMenusReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Only records the request; Update performs the close over the following frames.
        tweenCtrl = TweenCtrl.menuClose;
    }

    //主题界面
    public void PressTheme() {
        // Same pattern as PressMenus, for the theme panel.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        themeCollection.gameObject.SetActive(true);
        // 菜单在Start中渲染在金币界面之下
        themeCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }

    public void PressThemeReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.themeClose;
    }

    //竞技场界面
    public void PressRival() {
        // Same pattern, for the rival panel.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        rivalCollection.gameObject.SetActive(true);
        // 菜单在Start中渲染在金币界面之下
        rivalCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }

    public void PressRivalReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.rivalClose;
    }

    //筷子界面
    public void PressChopsticks() {
        // Same pattern, for the chopsticks panel.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        buttons.gameObject.SetActive(false);
        verTxt.gameObject.SetActive(false);
        chopsticksCollection.gameObject.SetActive(true);
        // 菜单在Start中渲染在金币界面之下
        chopsticksCollection.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }
    public void PressChopsticksReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.chopClose;
    }


    //加载设置界面
    public void PressSettings() {
        // The shared UI root and its Settings child are switched on before UICtrl is asked to
        // start the settings animation.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_UI.gameObject.SetActive(true);
        settings.gameObject.SetActive(true);
        m_UICtrl.StartSettingTween();
    }

    //加载排行界面
    public void PressRank() {
        // Same order for the rank view: the objects are activated first, then UICtrl.RankOpen is
        // called.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_UI.gameObject.SetActive(true);
        rank.gameObject.SetActive(true);
        m_UICtrl.RankOpen();
    }

    //主界面解锁同屏对战
    private void ShowPVPUnlockAds() {
        // Marks a PVP request, opens the ad window on its prompt with the result part hidden, and
        // moves the window before Gold in the same way as the panels.
        isShowPVPAds = true;
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        viewAds.gameObject.SetActive(true);
        viewAdsMain_Txt.text = "观看一段视频解锁同屏对战";
        viewAdsResult.gameObject.SetActive(false);
        adsAnima.SetTrigger("Open");
        viewAds.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }

    public void PressStartViewAds()
    {
        // The PVP flag is cleared first, so ShowVideo called from here takes the gold branch: it
        // either requests a video or shows the daily-limit message.
        isShowPVPAds = false;
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        Debug.Log("====go to mainstart  showvideo===");
        ShowVideo();
    }

    public void PressStartViewAdsReturn()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // This handler and PrtessAdsResultReturn both only request the adsClose branch in Update.
        tweenCtrl = TweenCtrl.adsClose;
    }

    //广告播放完之后的返回
    public void PrtessAdsResultReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.adsClose;
    }

    public void ShowVideo()
    {
        // Three outcomes. A pending PVP request plays a video. Otherwise, below the daily limit,
        // it sets isMainAds and plays a video. At the limit it opens the result window with the
        // limit message and plays nothing. Both video paths pass the same type string.
        if (isShowPVPAds)
        {
            Debug.Log("=====MainStart===go to jinbi ad111=========");
            PlayAllAds("jinbi");
        }
        else
        {
            // isDailyAds comes from GlobalData; each gold reward method below calls
            // GlobalData.DailyAds when it grants gold.
            if (!GlobalData.Instance.isDailyAds)
            {
                isMainAds = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
                Debug.Log("=====MainStart===go to jinbi ad2222=========");
                PlayAllAds("jinbi");
            }
            else
            {
                Debug.Log("================go to playMobgiAdds44444444====================");
                OpenViewAdsResult();
                viewAdsResult_Txt.text = "今日广告获取金币已达上限\n请明日再尝试!";
                viewAdsResult.gameObject.SetActive(true);
            }
        }

    }

    public void PlayAllAds(string type)
    {
        // Calls the static Java method DealAllAD through Unity's Android bridge, passing the
        // current activity, a scene object's name and the type string. The name is this object's
        // when it is active in the hierarchy and the UI object's otherwise. The using blocks
        // dispose the Java references when the call returns.
        Debug.Log("============go to android type========="+type);
        using (AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo1 = jc1.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaClass jc = new AndroidJavaClass("com.snow.cn.sdk.demo.activity.ADUtil")) {
            jc.CallStatic("DealAllAD", jo1, gameObject.activeInHierarchy ? gameObject.name : m_UI.name, type);
        }
    }

    /// <summary>
    /// Compares the result string case-insensitively and routes it to the success, fail or skip
    /// handler. Any other string does nothing, and a null string throws at the first Equals.
    /// </summary>
    private void PlayAdResult(string result)
    {
        Debug.Log("====MainStart===PlayAdResult result=" + result);
        if (result.Equals("success", System.StringComparison.OrdinalIgnoreCase))
        {
            AndroidAdsSuccess();
        }
        else if (result.Equals("fail", System.StringComparison.OrdinalIgnoreCase))
        {
            AndroidAdsFaid();
        }
        else if (result.Equals("skip", System.StringComparison.OrdinalIgnoreCase))
        {
            AndroidAdsSkip();
        }
    }

    //打开默认广告功能窗口
    public void OpenViewAdsResult() {
        // Shows the ad window and fires its Open trigger without touching the prompt or the result
        // part. Callers set the result text and activate viewAdsResult themselves, in either
        // order.
        viewAds.gameObject.SetActive(true);
        adsAnima.SetTrigger("Open");
        viewAds.transform.SetSiblingIndex(gold.GetSiblingIndex() - 1);
    }

    //进入单机模式
    public void SinglePlay() {
        // singlemodel is set here; Single then clears doublemodel.
        singlemodel = true;
        Single();
    }
    public void Single()
    {
        // Stops the current music, hides this screen and shows the Single sibling. Deactivating
        // this object runs OnDisable at once, but the method keeps going, so the following lines
        // still execute; the second SetActive(false) finds the object already inactive.
        m_AudioMgr.StopConstCurrentMusic();
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        base.gameObject.SetActive(false);
        Transform Single = base.transform.parent.Find("Single");
        Single.gameObject.SetActive(true);

        doublemodel = false;

        base.gameObject.SetActive(false);
    }

    //进入双机对战模式
    public void DefenPlay() {
        // The same switch as Single, but to the Game sibling, and it sets both mode flags itself.
        m_AudioMgr.StopConstCurrentMusic();
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        base.gameObject.SetActive(false);
        Transform game = base.transform.parent.Find("Game");
        game.gameObject.SetActive(true);

        singlemodel = false;
        doublemodel = true;
    }

    #region 数据存档操作

    //金币数据存档
    public void ShowGoldNumber(int goldNum) {
        // The digit count decides how many images show; they are spaced 30 apart around defaultPos
        // with the units digit rightmost. For 4372 the offsets are +45, +15, -15, -45, so x = -5,
        // -35, -65, -95, holding 2, 7, 3 and 4. A value outside 0..99999 matches no branch and
        // leaves visibility and positions unchanged.
        if(goldNum >= 0 && goldNum < 10) {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(false);
            goldNumber2.gameObject.SetActive(false);
            goldNumber3.gameObject.SetActive(false);
            goldNumber4.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos;
            //默认位置
        } else if(goldNum >= 10 && goldNum < 100) {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(false);
            goldNumber3.gameObject.SetActive(false);
            goldNumber4.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
            goldNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
        } else if(goldNum >= 100 && goldNum < 1000) {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(false);
            goldNumber4.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
            goldNumber1.localPosition = defaultPos;
            goldNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
        } else if(goldNum >= 1000 && goldNum < 10000) {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber4.gameObject.SetActive(false);
            goldNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
            goldNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
            goldNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
            goldNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
        } else if(goldNum >= 10000 && goldNum < 100000) {
            goldNumber0.gameObject.SetActive(true);
            goldNumber1.gameObject.SetActive(true);
            goldNumber2.gameObject.SetActive(true);
            goldNumber3.gameObject.SetActive(true);
            goldNumber4.gameObject.SetActive(true);
            goldNumber0.localPosition = defaultPos + new Vector3(60, 0, 0);
            goldNumber1.localPosition = defaultPos + new Vector3(30, 0, 0);
            goldNumber2.localPosition = defaultPos;
            goldNumber3.localPosition = defaultPos - new Vector3(30, 0, 0);
            goldNumber4.localPosition = defaultPos - new Vector3(60, 0, 0);
        }
        // Digit extraction for 4372: score1 = 2; (4372 - 2) / 10 % 10 = 7; (4372 - 2 - 70) / 100 %
        // 10 = 3; (4300 - 300) / 1000 % 10 = 4; and the ten-thousands digit is 0. All five images
        // get a sprite, including hidden ones. A negative input would give a negative index into
        // number_Spr, so callers clamp to 0..99999 first.
        gold_Score1 = goldNum % 10;
        gold_Score10 = (goldNum - gold_Score1) / 10 % 10;
        gold_Score100 = (goldNum - gold_Score1 - gold_Score10 * 10) / 100 % 10;
        gold_Score1000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100) / 1000 % 10;
        gold_Score10000 = (goldNum - gold_Score1 - gold_Score10 * 10 - gold_Score100 * 100 - gold_Score1000 * 1000) / 10000 % 10;
        goldNumber0.GetComponent<Image>().sprite = number_Spr[gold_Score1];
        goldNumber1.GetComponent<Image>().sprite = number_Spr[gold_Score10];
        goldNumber2.GetComponent<Image>().sprite = number_Spr[gold_Score100];
        goldNumber3.GetComponent<Image>().sprite = number_Spr[gold_Score1000];
        goldNumber4.GetComponent<Image>().sprite = number_Spr[gold_Score10000];
    }

    //关卡数据存档
    public void ShowPointNumber(int pointNum) {
        // Same layout and digit math as ShowGoldNumber, but it only switches images on. Hiding
        // digits left over from a longer earlier value depends on ResetNumImage running first, as
        // it does in the close branches of Update.
        if(pointNum >= 0 && pointNum < 10) {
            pointNumber0.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos;
        } else if(pointNum >= 10 && pointNum < 100) {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
            pointNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
        } else if(pointNum >= 100 && pointNum < 1000) {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
            pointNumber1.localPosition = defaultPos;
            pointNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
        } else if(pointNum >= 1000 && pointNum < 10000) {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
            pointNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
            pointNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
            pointNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
        } else if(pointNum >= 10000 && pointNum < 100000) {
            pointNumber0.gameObject.SetActive(true);
            pointNumber1.gameObject.SetActive(true);
            pointNumber2.gameObject.SetActive(true);
            pointNumber3.gameObject.SetActive(true);
            pointNumber4.gameObject.SetActive(true);
            pointNumber0.localPosition = defaultPos + new Vector3(60, 0, 0);
            pointNumber1.localPosition = defaultPos + new Vector3(30, 0, 0);
            pointNumber2.localPosition = defaultPos;
            pointNumber3.localPosition = defaultPos - new Vector3(30, 0, 0);
            pointNumber4.localPosition = defaultPos - new Vector3(60, 0, 0);
        }
        point_Score1 = pointNum % 10;
        point_Score10 = (pointNum - point_Score1) / 10 % 10;
        point_Score100 = (pointNum - point_Score1 - point_Score10 * 10) / 100 % 10;
        point_Score1000 = (pointNum - point_Score1 - point_Score10 * 10 - point_Score100 * 100) / 1000 % 10;
        point_Score10000 = (pointNum - point_Score1 - point_Score10 * 10 - point_Score100 * 100 - point_Score1000 * 1000) / 10000 % 10;
        pointNumber0.GetComponent<Image>().sprite = number_Spr[point_Score1];
        pointNumber1.GetComponent<Image>().sprite = number_Spr[point_Score10];
        pointNumber2.GetComponent<Image>().sprite = number_Spr[point_Score100];
        pointNumber3.GetComponent<Image>().sprite = number_Spr[point_Score1000];
        pointNumber4.GetComponent<Image>().sprite = number_Spr[point_Score10000];
    }

    //重置页面数字
    public void ResetNumImage() {
        // Hides all ten digit images of both panels. Callers redraw through GetPlayerInfo straight
        // afterwards; otherwise both panels stay blank.
        goldNumber0.gameObject.SetActive(false);
        goldNumber1.gameObject.SetActive(false);
        goldNumber2.gameObject.SetActive(false);
        goldNumber3.gameObject.SetActive(false);
        goldNumber4.gameObject.SetActive(false);
        pointNumber0.gameObject.SetActive(false);
        pointNumber1.gameObject.SetActive(false);
        pointNumber2.gameObject.SetActive(false);
        pointNumber3.gameObject.SetActive(false);
        pointNumber4.gameObject.SetActive(false);
    }

    #endregion

    #region 广告 调用各个家的ＳＤＫ

    private void InitAds()
    {
        if (GlobalData.Instance.deviceType == GlobalData.DeviceType.Meizu)//魅族
        {
            
        }
        else if (GlobalData.Instance.deviceType == GlobalData.DeviceType.Ali)//阿里
        {           
            
        }
        else if (GlobalData.Instance.deviceType == GlobalData.DeviceType.Ali)//阿里
        {            

        }
    }

    public void PlayMobgiAds(string blockid) {
    }

    /// <summary>
    /// Sends a not-ready result to every pending request. Each set flag, whether here, on the four
    /// panels or on UICtrl, is cleared, and its owner's result part shows the no-ad message. The
    /// flags are checked one by one, so several pending requests all receive the message.
    /// </summary>
    public void AdsNotReady() {
        if (isMainAds) {
            isMainAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (isShowPVPAds) {
            isShowPVPAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Menu.isCollAds) {
            m_CollCtrl_Menu.isCollAds = false;
            m_CollCtrl_Menu.OpenViewAdsResult();
            m_CollCtrl_Menu.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Theme.isCollAds) {
            m_CollCtrl_Theme.isCollAds = false;
            m_CollCtrl_Theme.OpenViewAdsResult();
            m_CollCtrl_Theme.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isCollAds) {
            m_CollCtrl_Chop.isCollAds = false;
            m_CollCtrl_Chop.OpenViewAdsResult();
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isCollAds) {
            m_CollCtrl_Rival.isCollAds = false;
            m_CollCtrl_Rival.OpenViewAdsResult();
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        // The UICtrl single-aid path also clears isAdsSuccess. Like the 5011 and 1004 paths, it
        // sets the text and shows the result part without calling OpenViewAdsResult.
        if (m_UICtrl.isSingleAds) {
            m_UICtrl.isSingleAds = false;
            m_UICtrl.isAdsSuccess = false;
            m_UICtrl.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isOpenTripleAds) {
            m_UICtrl.isOpenTripleAds = false;
            m_UICtrl.OpenViewAdsResult();
            m_UICtrl.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if(m_CollCtrl_Rival.isAds_5011) {
            m_CollCtrl_Rival.isAds_5011 = false;
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if(m_CollCtrl_Chop.isAds_1004) {
            m_CollCtrl_Chop.isAds_1004 = false;
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "暂时无可用广告\n请稍后尝试!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only the third device-type check does anything. It calls AndroidAdsSuccess directly,
    /// granting whatever rewards are pending without playing a video.
    /// </summary>
    public void PlayAndroidAds(int type = 0)
    {
        if (GlobalData.Instance.deviceType == GlobalData.DeviceType.Ali)//阿里
        {

        }
        else if(GlobalData.Instance.deviceType == GlobalData.DeviceType.Meizu)//魅族
        {
        }else if(GlobalData.Instance.deviceType == GlobalData.DeviceType.QiaoBao)//桥豹
        {
            AndroidAdsSuccess();
        }
    }
  

    private void SetMobgiAdsListener() {
    }

    /// <summary>
    /// Same dispatch as AndroidAdsSuccess. The outcome depends only on which flags are set, not on
    /// blockid.
    /// </summary>
    public void MobgiAdsSuccess(string blockid) {
        if (isShowPVPAds) {
            //解锁同屏对战
            UnlockPVP();
        }
        if (isMainAds) {
            //广告奖励金币
            AdsGold();
        }
        if (m_CollCtrl_Menu.isCollAds) {
            AdsGold_Menu();
        }
        if (m_CollCtrl_Theme.isCollAds) {
            AdsGold_Theme();
        }
        if (m_CollCtrl_Chop.isCollAds) {
            AdsGold_Chop();
        }
        if (m_CollCtrl_Rival.isCollAds) {
            AdsGold_Rival();
        }
        //广告援助
        if (m_UICtrl.isSingleAds) {
            SingleAdsSuccess();
        }
        //广告三只筷子
        if(m_UICtrl.isOpenTripleAds) {
            TripleAdsSuccess();
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            Ads5011Success();
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            Ads1004Success();
        }
    }

    /// <summary>
    /// Same clearing and messages as AndroidAdsSkip; blockid does not affect which requests are
    /// answered.
    /// </summary>
    public void MobgiAdsSkip(string blockid) {
        if (isShowPVPAds) {
            isShowPVPAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (isMainAds) {
            isMainAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Menu.isCollAds) {
            m_CollCtrl_Menu.isCollAds = false;
            m_CollCtrl_Menu.OpenViewAdsResult();
            m_CollCtrl_Menu.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Theme.isCollAds) {
            m_CollCtrl_Theme.isCollAds = false;
            m_CollCtrl_Theme.OpenViewAdsResult();
            m_CollCtrl_Theme.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isCollAds) {
            m_CollCtrl_Chop.isCollAds = false;
            m_CollCtrl_Chop.OpenViewAdsResult();
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isCollAds) {
            m_CollCtrl_Rival.isCollAds = false;
            m_CollCtrl_Rival.OpenViewAdsResult();
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isSingleAds) {
            m_UICtrl.isSingleAds = false; 
            m_UICtrl.isAdsSuccess = false;
            m_UICtrl.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isOpenTripleAds) {
            m_UICtrl.isOpenTripleAds = false;
            m_UICtrl.OpenViewAdsResult();
            m_UICtrl.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            m_CollCtrl_Rival.isAds_5011 = false;
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            m_CollCtrl_Chop.isAds_1004 = false;
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Same clearing and messages as AndroidAdsFaid, independent of blockid.
    /// </summary>
    public void MobgiAdsFail(string blockid) {
        if (isShowPVPAds) {
            isShowPVPAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告播放失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (isMainAds) {
            isMainAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告播放失败!";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Menu.isCollAds) {
            m_CollCtrl_Menu.isCollAds = false;
            m_CollCtrl_Menu.OpenViewAdsResult();
            m_CollCtrl_Menu.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Theme.isCollAds) {
            m_CollCtrl_Theme.isCollAds = false;
            m_CollCtrl_Theme.OpenViewAdsResult();
            m_CollCtrl_Theme.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isCollAds) {
            m_CollCtrl_Chop.isCollAds = false;
            m_CollCtrl_Chop.OpenViewAdsResult();
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isCollAds) {
            m_CollCtrl_Rival.isCollAds = false;
            m_CollCtrl_Rival.OpenViewAdsResult();
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isSingleAds) {
            m_UICtrl.isSingleAds = false;
            m_UICtrl.isAdsSuccess = false;
            m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isOpenTripleAds) {
            m_UICtrl.isOpenTripleAds = false;
            m_UICtrl.OpenViewAdsResult();
            m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            m_CollCtrl_Rival.isAds_5011 = false;
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            m_CollCtrl_Chop.isAds_1004 = false;
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
    }

    /*
      **  作弊通道  **
    */ 
    void Cheat()
    {
        // Debug grant on key P. It adds 10 to the current and total count of every food entry
        // except the last four in the dictionary's enumeration order; with four entries or fewer,
        // the loop does not run. It then saves the food counts, adds 1000 gold and 1000 points,
        // redraws both clamped and saves the player info.
        for (int i=0;i< GlobalData.Instance.m_Food_Dic.Count - 4;i++)
        {
            // ElementAt walks the dictionary from the start on each call. Both lines reach the
            // same entry because nothing changes the dictionary in between.
            GlobalData.Instance.m_Food_Dic.ElementAt(i).Value.food_Count += 10;
            GlobalData.Instance.m_Food_Dic.ElementAt(i).Value.food_TotalCount += 10;
        }
        GlobalData.Instance.SaveFoodCount();
        print(GlobalData.Instance.PlayerGold);
        // Gold is printed before and after the increase, and the redraw that follows clamps the
        // shown value to 99999.
        GlobalData.Instance.PlayerGold += 1000;
        print(GlobalData.Instance.PlayerGold);
        if(GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999) {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        } else {
            ShowGoldNumber(99999);
        }
        GlobalData.Instance.Playerintegral += 1000;
        if(GlobalData.Instance.Playerintegral >= 0 && GlobalData.Instance.Playerintegral <= 99999) {
            ShowPointNumber(GlobalData.Instance.Playerintegral);
        } else {
            ShowPointNumber(99999);
        }
        GlobalData.Instance.SaveplayerInfo();
    }

    void MinusGold()
    {
        // Debug on key O. It forces gold to exactly 1, redraws and saves, and logs the daily ad
        // count before and after, though this method does not change it.
        Debug.Log("GlobalData.Instance.dailyAdsCount==="+ GlobalData.Instance.dailyAdsCount);
        GlobalData.Instance.PlayerGold = 1;
        ShowGoldNumber(GlobalData.Instance.PlayerGold);
        GlobalData.Instance.SaveplayerInfo();
        Debug.Log("GlobalData.Instance.dailyAdsCount===" + GlobalData.Instance.dailyAdsCount);
    }


    #endregion

    #region  广告返回数据
    public void OnMsgFromAndroid(string log)
    {
        // Only logs the string it receives; no state changes.
        Debug.Log(log);
    }

    public void OnMsgFromAndroid_Ads(string str)
    {
        Debug.Log("AdsType== "+ str);
    }

    /// <summary>
    /// Grants every pending reward in a fixed order: PVP unlock, screen gold, the four panels'
    /// gold, UICtrl single aid, UICtrl triple chopsticks, then the 5011 and 1004 unlocks. Each
    /// check is separate, so one call rewards every flag that is set, and each gold handler calls
    /// DailyAds on its own.
    /// </summary>
    public void AndroidAdsSuccess() {
        if (isShowPVPAds) {
            //解锁同屏对战
            UnlockPVP();
        }
        if (isMainAds) {
            //广告奖励金币
            AdsGold();
        }
        if (m_CollCtrl_Menu.isCollAds) {
            AdsGold_Menu();
        }
        if (m_CollCtrl_Theme.isCollAds) {
            AdsGold_Theme();
        }
        if (m_CollCtrl_Chop.isCollAds) {
            AdsGold_Chop();
        }
        if (m_CollCtrl_Rival.isCollAds) {
            AdsGold_Rival();
        }
        //广告援助
        if (m_UICtrl.isSingleAds) {
            SingleAdsSuccess();
        }
        //广告三只筷子
        if (m_UICtrl.isOpenTripleAds) {
            TripleAdsSuccess();
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            Ads5011Success();
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            Ads1004Success();
        }
    }

    //广告未播放完
    public void AndroidAdsSkip() {
        // Clears each pending flag and shows the incomplete-video message on its owner's window.
        // Nothing is granted and GlobalData is not touched.
        if (isShowPVPAds) {
            isShowPVPAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (isMainAds) {
            isMainAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Menu.isCollAds) {
            m_CollCtrl_Menu.isCollAds = false;
            m_CollCtrl_Menu.OpenViewAdsResult();
            m_CollCtrl_Menu.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Theme.isCollAds) {
            m_CollCtrl_Theme.isCollAds = false;
            m_CollCtrl_Theme.OpenViewAdsResult();
            m_CollCtrl_Theme.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isCollAds) {
            m_CollCtrl_Chop.isCollAds = false;
            m_CollCtrl_Chop.OpenViewAdsResult();
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isCollAds) {
            m_CollCtrl_Rival.isCollAds = false;
            m_CollCtrl_Rival.OpenViewAdsResult();
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isSingleAds) {
            m_UICtrl.isSingleAds = false;
            m_UICtrl.isAdsSuccess = false;
            m_UICtrl.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isOpenTripleAds) {
            m_UICtrl.isOpenTripleAds = false;
            m_UICtrl.OpenViewAdsResult();
            m_UICtrl.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            m_CollCtrl_Rival.isAds_5011 = false;
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            m_CollCtrl_Chop.isAds_1004 = false;
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告未播放完成，获取奖励失败";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
    }

    //广告播放失败
    public void AndroidAdsFaid() {
        // Same clearing as the skip handler, showing the play-failed message instead; nothing is
        // granted.
        if (isShowPVPAds) {
            isShowPVPAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告播放失败";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (isMainAds) {
            isMainAds = false;
            OpenViewAdsResult();
            viewAdsResult_Txt.text = "广告播放失败!";
            viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Menu.isCollAds) {
            m_CollCtrl_Menu.isCollAds = false;
            m_CollCtrl_Menu.OpenViewAdsResult();
            m_CollCtrl_Menu.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Theme.isCollAds) {
            m_CollCtrl_Theme.isCollAds = false;
            m_CollCtrl_Theme.OpenViewAdsResult();
            m_CollCtrl_Theme.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isCollAds) {
            m_CollCtrl_Chop.isCollAds = false;
            m_CollCtrl_Chop.OpenViewAdsResult();
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isCollAds) {
            m_CollCtrl_Rival.isCollAds = false;
            m_CollCtrl_Rival.OpenViewAdsResult();
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isSingleAds) {
            m_UICtrl.isSingleAds = false;
            m_UICtrl.isAdsSuccess = false;
            m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_UICtrl.isOpenTripleAds) {
            m_UICtrl.isOpenTripleAds = false;
            m_UICtrl.OpenViewAdsResult();
            m_UICtrl.viewAdsResult_Txt.text = "广告播放失败!";
            m_UICtrl.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Rival.isAds_5011) {
            m_CollCtrl_Rival.isAds_5011 = false;
            m_CollCtrl_Rival.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        }
        if (m_CollCtrl_Chop.isAds_1004) {
            m_CollCtrl_Chop.isAds_1004 = false;
            m_CollCtrl_Chop.viewAdsResult_Txt.text = "广告播放失败!";
            m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        }
    }

    #endregion

    #region  广告反馈
    //解锁同屏对战
    private void UnlockPVP() {
        // Clears the PVP flag, shows the success message, marks PVP as unlocked in GlobalData,
        // swaps the two-player button to the unlocked sprite and saves. Setting the text before
        // the window opens works because OpenViewAdsResult leaves the text alone.
        isShowPVPAds = false;
        viewAdsResult_Txt.text = "成功解锁同屏对战";
        OpenViewAdsResult();
        viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.isPVPUnlock = true;
        PVPImage.sprite = PVPUnLock;
        GlobalData.Instance.SaveplayerInfo();
    }

    //广告奖励金币
    private void AdsGold() {
        // Clears isMainAds, calls DailyAds, then builds the reward text from AD_gold and 5 minus
        // dailyAdsCount as read after DailyAds. If dailyAdsCount is 2 at that point and AD_gold is
        // 50, the text reports 50 gold and 3 remaining. Gold is then added, drawn clamped to 99999
        // and saved.
        isMainAds = false;
        GlobalData.Instance.DailyAds();
        OpenViewAdsResult();
        viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(),(5-GlobalData.Instance.dailyAdsCount).ToString());
        viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999) {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        } else {
            ShowGoldNumber(99999);
        }
        GlobalData.Instance.SaveplayerInfo();
    }

    //广告奖励金币回调
    private void AdsGold_Menu() {
        // Same reward as AdsGold, reported on the menu panel's own ad window. Here the save comes
        // before the redraw, which gives the same stored and shown values.
        m_CollCtrl_Menu.isCollAds = false;
        GlobalData.Instance.DailyAds();
        m_CollCtrl_Menu.OpenViewAdsResult();
        m_CollCtrl_Menu.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(),(5-GlobalData.Instance.dailyAdsCount).ToString());
        m_CollCtrl_Menu.viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
        GlobalData.Instance.SaveplayerInfo();
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }
    }

    /// <summary>
    /// Same reward flow, reported on the theme panel's window.
    /// </summary>
    private void AdsGold_Theme() {
        m_CollCtrl_Theme.isCollAds = false;
        GlobalData.Instance.DailyAds();
        m_CollCtrl_Theme.OpenViewAdsResult();
        m_CollCtrl_Theme.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (5 - GlobalData.Instance.dailyAdsCount).ToString());
        m_CollCtrl_Theme.viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
        GlobalData.Instance.SaveplayerInfo();
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }
    }

    /// <summary>
    /// Same reward flow, reported on the rival panel's window.
    /// </summary>
    private void AdsGold_Rival() {
        m_CollCtrl_Rival.isCollAds = false;
        GlobalData.Instance.DailyAds();
        m_CollCtrl_Rival.OpenViewAdsResult();
        m_CollCtrl_Rival.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (5 - GlobalData.Instance.dailyAdsCount).ToString());
        m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
        GlobalData.Instance.SaveplayerInfo();
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }
    }

    /// <summary>
    /// Same reward flow, reported on the chopsticks panel's window.
    /// </summary>
    private void AdsGold_Chop() {
        m_CollCtrl_Chop.isCollAds = false;
        GlobalData.Instance.DailyAds();
        m_CollCtrl_Chop.OpenViewAdsResult();
        m_CollCtrl_Chop.viewAdsResult_Txt.text = string.Format("获得{0}金币\n剩余获取次数:{1}次", GlobalData.Instance.m_SettingInfo.AD_gold.ToString(), (5 - GlobalData.Instance.dailyAdsCount).ToString());
        m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
        GlobalData.Instance.PlayerGold += GlobalData.Instance.m_SettingInfo.AD_gold;
        GlobalData.Instance.SaveplayerInfo();
        if (GlobalData.Instance.PlayerGold >= 0 && GlobalData.Instance.PlayerGold <= 99999)
        {
            ShowGoldNumber(GlobalData.Instance.PlayerGold);
        }
        else
        {
            ShowGoldNumber(99999);
        }
    }

    //广告援助
    private void SingleAdsSuccess() {
        // Marks the aid as granted on UICtrl, increments its adsCount and stores the new count
        // through GlobalData before showing the message, without calling OpenViewAdsResult.
        m_UICtrl.isSingleAds = false;
        m_UICtrl.isAdsSuccess = true;
        m_UICtrl.adsCount++;
        GlobalData.Instance.SaveInarowAdsCount(m_UICtrl.adsCount);
        m_UICtrl.viewAdsResult_Txt.text = "成功获得广告援助!";
        m_UICtrl.viewAdsResult.gameObject.SetActive(true);
    }

    //广告触发三只筷子
    private void TripleAdsSuccess() {
        // Clears the flag, applies the triple effect to GlobalData's eatCountSort_Dic through
        // UICtrl, opens UICtrl's ad window, hides the triple button and shows the message.
        m_UICtrl.isOpenTripleAds = false;
        m_UICtrl.TripleFood(GlobalData.Instance.eatCountSort_Dic);
        m_UICtrl.OpenViewAdsResult();
        m_UICtrl.CloseTripleBtn();
        m_UICtrl.viewAdsResult_Txt.text = "成功获得广告援助!";
        m_UICtrl.viewAdsResult.gameObject.SetActive(true);
    }

    //5011广告解锁
    private void Ads5011Success() {
        // The unlock itself is done by the rival panel's Unlock_5011; this method only adds the
        // result text and shows it.
        m_CollCtrl_Rival.Unlock_5011();
        m_CollCtrl_Rival.viewAdsResult_Txt.text = "成功解锁人物";
        m_CollCtrl_Rival.viewAdsResult.gameObject.SetActive(true);
    }

    /// <summary>
    /// The chopsticks panel's Unlock_1004 performs the unlock; the message is then shown on that
    /// panel's result part.
    /// </summary>
    private void Ads1004Success() {
        m_CollCtrl_Chop.Unlock_1004();
        m_CollCtrl_Chop.viewAdsResult_Txt.text = "成功解锁筷子";
        m_CollCtrl_Chop.viewAdsResult.gameObject.SetActive(true);
    }

    #endregion
    /// <summary>
    /// Returns the stored player name. When it is null, a fixed default is stored and saved first;
    /// an empty string is returned unchanged.
    /// </summary>
    public string ReturnUserName() {
        if (GlobalData.Instance.playerName == null) {
            GlobalData.Instance.playerName = "路人甲";
            GlobalData.Instance.SaveplayerInfo();
        }
        return GlobalData.Instance.playerName;
    }
}
