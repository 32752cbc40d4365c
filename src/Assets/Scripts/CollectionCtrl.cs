/*
 * Runs one collection screen, and the object's own tag picks which: Menu (foods), Theme (titles),
 * Rival (avatars) or Chopsticks. Awake collects the grid buttons under the scroll view. It renames
 * each button to its GlobalData dictionary id and tags it "True" or "False" for unlocked state.
 * Start, which OnEnable runs again later, refreshes the grid from GlobalData. A grid click fills
 * the shared detail popup, and from there gold purchase, ad unlock or equip actions change
 * GlobalData and save it. Update animates the three popups through small state enums, and the
 * dimming panel is moved in sibling order to sit just below whichever popup is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// PressInfo stores the clicked grid entry and its child widgets in the currentPress and temp_*
/// fields. The unlock, ad and use handlers then act on whichever entry was clicked last, not on a
/// parameter.
/// </summary>
public class CollectionCtrl : MonoBehaviour
{
    /// <summary> 动画状态 </summary>
    private enum TweenCtrl { startTween, endTween, idle };
    /// <summary>
    /// Each popup steps idle → startTween (Open trigger) → endTween (Close trigger until its scale
    /// reaches zero) → idle, driven by Update.
    /// </summary>
    private enum AdsTweenCtrl { startTween, endTween, idle };
    /// <summary>
    /// Public, unlike the other two state enums, so the unlock popup's state can be set from
    /// outside this class as well as by the handlers here.
    /// </summary>
    public enum UnlockTweenCtrl { startTween, endTween, idle };

    private TweenCtrl tweenCtrl;
    /// <summary>
    /// Unlock_5011 and Unlock_1004 set this to endTween to close the unlock popup; Update only acts
    /// on it while the unlock root is active.
    /// </summary>
    public UnlockTweenCtrl unlockTweenCtrl;
    private AdsTweenCtrl adsTweenCtrl;

    /// <summary>
    /// The dimming panel found as "Panel". Opening a popup moves it directly below that popup;
    /// closing the detail or unlock popup sends it back to the first sibling.
    /// </summary>
    [HideInInspector]
    public Transform backGround = null;

    /// <summary>
    /// Read from the parent object; used for the gold and point counters and for PlayAllAds.
    /// m_AudioMgr is read from mstart's parent, so Awake needs both of those levels of the
    /// hierarchy.
    /// </summary>
    MainStart mstart = null;
    AudioMgr m_AudioMgr = null;

    #region 图鉴UI

    /// <summary>
    /// The detail popup shared by all four modes; PressInfo rewrites its title, texts and image on
    /// every grid click.
    /// </summary>
    Transform intro = null;
    Transform introBackground = null;
    Text title_Txt = null;
    Text intro_Txt = null;
    Text class_Txt = null;
    Image intro_Img = null;
    /// <summary>
    /// Looked up only for Menu, Theme and Chopsticks; under Rival it stays null.
    /// </summary>
    Text intro_EatCount = null;
    /// <summary>
    /// Rival only; holds the taste, kind and dodge-rate summary written by PressInfo and the Rival
    /// unlock paths.
    /// </summary>
    Text intro_Status = null;
    /// <summary>
    /// Looked up for Menu and Rival; value is progress toward the next level, 0 to 1.
    /// </summary>
    Slider intro_ExpSlider = null;
    Text intro_ExpText = null;

    /// <summary> 图鉴-等级图片 </summary>
    Image intro_LevelImage = null;

    /// <summary> 未解锁 </summary>
    Transform introUnlock = null;

    /// <summary> 使用筷子按钮 </summary>
    Button introChopUse_Btn = null;

    /// <summary> 使用按钮背景图片 </summary>
    Image chopUseBtn_Img = null;

    /// <summary> 已使用图片 </summary>
    Sprite usedChop_Spr = new Sprite();

    /// <summary> 未使用图片 </summary>
    Sprite unuseChop_Spr = new Sprite();

    /// <summary>
    /// The gold confirmation popup. For Rival it can instead show LockFrame with progress toward a
    /// requirement that is not met yet.
    /// </summary>
    Transform unlock = null;
    Transform unlockBackground = null;
    Image unlock_Img = null;
    Text unlockGold_Txt = null;

    /// <summary> 赞助角色菜单 </summary>
    Transform LockFrame = null;
    /// <summary>
    /// Shows progress as current/required, for example "120/300", as written by IntroUnlockBtn.
    /// </summary>
    Text LockText_Txt = null;
    Image LockImage = null;

    /// <summary>
    /// Cancel and Confirm are shown when the item can be bought; LockConfirm replaces both when the
    /// requirement is not met.
    /// </summary>
    Transform unlock_Cancel = null;
    Transform unlock_Confirm = null;
    /// <summary>
    /// Looked up only for Chopsticks and Rival, like LockFrame.
    /// </summary>
    Transform unlock_LockConfirm = null;


    /// <summary>
    /// The ad popup. Its AdsAnima child carries the Animator that Update drives, and AdsResult
    /// inside it shows outcome text.
    /// </summary>
    Transform viewAds = null;
    Transform viewAdsBackground = null;
    Transform adsAnima_Trans = null;

    /// <summary>
    /// Public, as is its text below, so the result message can be changed from outside this class;
    /// CollectionViewAds writes the daily-limit message into it.
    /// </summary>
    [HideInInspector]
    public Transform viewAdsResult = null;

    [HideInInspector]
    public Text viewAdsResult_Txt = null;

    /// <summary>
    /// The grid; each direct child of its content is one collection button.
    /// </summary>
    ScrollRect collections_ScrollRect = null;

    /// <summary>
    /// Badge sprite shown in the lock frame when a rival's requirement is points rather than a
    /// food.
    /// </summary>
    Sprite point = null;

    /// <summary>
    /// Animators for the detail, unlock and ad popups; Update sets their Open and Close triggers.
    /// </summary>
    Animator tweenWindow = null;
    Animator unlocktweenWindow = null;
    Animator adstweenWindow = null;

    /// <summary>
    /// Assigned in Start rather than Awake, and given an Open trigger on every Start run, including
    /// re-runs from OnEnable.
    /// </summary>
    [HideInInspector]
    public Animator tweenWindow_MenuBack = null;

    [HideInInspector]
    public Animator tweenWindow_Scroll = null;

    /// <summary>
    /// Grey, partly transparent tint for locked icons; unlock_Color is plain white, which shows the
    /// sprite's own colours.
    /// </summary>
    Color lock_Color = new Color32(90, 90, 90, 200);
    Color unlock_Color = new Color32(255, 255, 255, 255);

    /// <summary>
    /// Scroll position captured in Awake, before any user scrolling; ResetMenus restores it.
    /// </summary>
    float defaultPos = 0;
    /// <summary>
    /// Stays true until Start has finished once; OnEnable checks it so Start does not run twice on
    /// the first activation.
    /// </summary>
    bool isFirstStart = true;

    /// <summary>
    /// Digit sprites 0–9 loaded in Awake. PressInfo indexes this list directly with a rival's
    /// avatar_Level, so that level must stay within 0–9.
    /// </summary>
    List<Sprite> number_Spr = new List<Sprite>();

    #endregion

    #region 解锁菜单

    /// <summary>
    /// Prefab for the "unlocked" celebration window that UnlockWindow instantiates.
    /// </summary>
    GameObject unlockWindow = null;

    /// <summary>
    /// The grid button last clicked. Most handlers parse its name as the dictionary id, so
    /// PressInfo must run before them.
    /// </summary>
    Transform currentPress = null;

    /// <summary>
    /// PressUseBtn parses this button's name as the id to equip.
    /// </summary>
    Button temp_Btn = null;
    Text tempTitle_Txt = null;
    Text tempIntro_Txt = null;

    /// <summary>
    /// The pressed entry's icon image. Its sprite is copied into the popups, and unlock paths
    /// recolour it.
    /// </summary>
    Image temp_Img = null;

    /// <summary>
    /// The pressed entry's UnlockFrameImage. Menu and Theme hide it on unlock, while Rival and
    /// Chopsticks show it.
    /// </summary>
    Transform tempBtnUnlockImg = null;

    /// <summary> 正在使用 </summary>
    Transform tempUsingImg = null;

    /// <summary> 解锁菜单时点击解锁的金币 </summary>
    Text tempGoldRequired_Txt = null;


    //主题点数title
    Transform themeUnlockText = null;
    /// <summary>
    /// Assigned by PressInfo for Theme and Rival only; the Theme and Rival unlock paths hide these
    /// price widgets on the pressed button and show its IntroText.
    /// </summary>
    Transform themePointText = null;
    Transform themePointImg = null;
    Transform themeIntroText = null;

    /// <summary>
    /// Price parsed from the pressed button's GoldText; PressUnlockConfirm compares it with
    /// PlayerGold.
    /// </summary>
    int currentPressGold = 0;

    /// <summary>
    /// Point at the title and image of the most recently created unlock window.
    /// </summary>
    Image UnlockWin_Img = null;

    Text UnlockWin_Txt = null;

    /// <summary>
    /// Public flags set just before an ad is requested through mstart.PlayAllAds; nothing in this
    /// class clears them.
    /// </summary>
    [HideInInspector]
    /// <summary> 是否广告获取金币 </summary>
    public bool isCollAds = false;

    /// <summary>
    /// Set when the ad for rival 5011 is requested.
    /// </summary>
    [HideInInspector]
    public bool isAds_5011 = false;

    /// <summary>
    /// Set when the ad for chopsticks 1004 is requested.
    /// </summary>
    [HideInInspector]
    public bool isAds_1004 = false;

    #endregion


    /// <summary> 按钮 </summary>
    List<Button> coll_Btn = new List<Button>();

    /// <summary> 收藏网格的文字提示 </summary>
    List<Text> btn_Txt = new List<Text>();

    /// <summary> 按钮图片 </summary>
    List<Image> btn_Img = new List<Image>();

    /// <summary> 收藏网格的底图图片 </summary>
    List<Transform> btnUnlockImg = new List<Transform>();

    /// <summary> 收藏网格的介绍文本 </summary>
    List<Text> btn_Intro_Txt = new List<Text>();

    /// <summary> 收藏分类 </summary>
    List<Text> btn_Class_Txt = new List<Text>();

    /// <summary> 所需金币 </summary>
    List<Text> btnGoldRequired_Txt_List = new List<Text>();
    /// <summary> 所需积分 </summary>
    List<Text> btnPointRequired_Txt_List = new List<Text>();

    /// <summary> 标题 </summary>
    List<string> title_Str_List = new List<string>();

    /// <summary> 图片 </summary>
    List<Sprite> sprite_Icon_List = new List<Sprite>();
    /// <summary> 介绍 </summary>
    List<string> intro_Str_List = new List<string>();
    /// <summary> 类型 </summary>
    List<string> theme_Str_List = new List<string>();

    /// <summary> 分类 </summary>
    List<string> class_Str_List = new List<string>();

    /// <summary>
    /// Holds "True" or "False" from bool.ToString(), which GetMenuDic applies directly as button
    /// tags; both tag names must exist in the project's tag list.
    /// </summary>
    List<string> status_Str_List = new List<string>();

    /// <summary> 解锁所需金币 </summary>
    List<string> goldRequired_Str_List = new List<string>();

    /// <summary> 解锁所需积分 </summary>
    List<string> pointRequired_Str_List = new List<string>();

    /// <summary> 编号 </summary>
    List<string> id_Str_List = new List<string>();


    /// <summary>
    /// Runs the lookups in order: shared popups first, then the grid buttons, then the widgets for
    /// this tag. The tag-specific Get*Dic setup comes last because it walks the coll_Btn list
    /// filled by GetScrollRectBtn.
    /// </summary>
    void Awake()
    {
        // The scroll view must be a direct child named "MainScroll".
        collections_ScrollRect = transform.Find("MainScroll").GetComponent<ScrollRect>();

        mstart = transform.parent.GetComponent<MainStart>();

        // The AudioMgr is looked up two levels up: on the parent of the MainStart object.
        m_AudioMgr = mstart.transform.parent.GetComponent<AudioMgr>();

        // All three popups start idle, so Update does nothing to them until a handler requests a
        // tween.
        tweenCtrl = TweenCtrl.idle;
        unlockTweenCtrl = UnlockTweenCtrl.idle;
        adsTweenCtrl = AdsTweenCtrl.idle;

        backGround = transform.Find("Panel");

        intro = transform.Find("Intro");
        introBackground = intro.Find("Background");

        // The Animator sits on the popup's Background. Update watches that same transform's scale
        // to tell when the close animation has finished.
        tweenWindow = introBackground.GetComponent<Animator>();

        title_Txt = introBackground.Find("TitleText").GetComponent<Text>();
        intro_Txt = introBackground.Find("IntroText").GetComponent<Text>();

        // These three layouts carry an EatCount text; Rival skips the lookup.
        if (CompareTag("Menu") || CompareTag("Theme") || CompareTag("Chopsticks"))
        {
            intro_EatCount = introBackground.Find("EatCount").GetComponent<Text>();
        }

        class_Txt = introBackground.Find("ClassText").GetComponent<Text>();
        intro_Img = introBackground.Find("IntroImage").GetComponent<Image>();

        unlock = transform.Find("Unlock");
        unlockBackground = unlock.Find("Background");

        unlocktweenWindow = unlockBackground.GetComponent<Animator>();
        unlock_Img = unlockBackground.Find("Image").GetComponent<Image>();
        unlockGold_Txt = unlockBackground.Find("UnlockGoldText").GetComponent<Text>();

        unlock_Cancel = unlockBackground.Find("Cancel");
        unlock_Confirm = unlockBackground.Find("Confirm");

        // The ad popup's Animator and content sit one level down, under AdsAnima. The result panel
        // shares that parent, so it animates with the popup.
        viewAds = transform.Find("ViewAds");
        adsAnima_Trans = viewAds.Find("AdsAnima");
        viewAdsBackground = adsAnima_Trans.Find("Background");
        viewAdsResult = adsAnima_Trans.Find("AdsResult");
        viewAdsResult_Txt = viewAdsResult.Find("AdsResultText").GetComponent<Text>();


        adstweenWindow = adsAnima_Trans.GetComponent<Animator>();

        // Must run before the tag-specific initialisers below, because they index coll_Btn and the
        // parallel lists by the button's child position.
        GetScrollRectBtn();

        // Rival and Chopsticks share the lock frame, the unlock marker in the detail popup and the
        // Use button with its two sprites.
        if (CompareTag("Chopsticks") || CompareTag("Rival"))
        {
            unlock_LockConfirm = unlockBackground.Find("LockConfirm");

            LockFrame = unlockBackground.Find("LockFrame");
            LockText_Txt = LockFrame.Find("UnlockText").GetComponent<Text>();
            LockImage = LockFrame.Find("Image").GetComponent<Image>();

            // 筷子挑战
            introUnlock = introBackground.Find("Unlock");
            // Loaded with the Sprite type taken from the placeholder. The "as Sprite" cast yields
            // null if the asset is missing. Under Menu and Theme the placeholders are kept.
            usedChop_Spr = Resources.Load("Textures/UI/Collection/Chopsticks/btn_shiyong1", usedChop_Spr.GetType()) as Sprite;
            unuseChop_Spr = Resources.Load("Textures/UI/Collection/Chopsticks/btn_shiyong0", unuseChop_Spr.GetType()) as Sprite;
            introChopUse_Btn = introBackground.Find("Use").GetComponent<Button>();
            chopUseBtn_Img = introBackground.Find("Use").GetComponent<Image>();
            // The listener hands this Use button and its image to PressUseBtn, which equips
            // whatever entry PressInfo stored last.
            introChopUse_Btn.onClick.AddListener(() =>
            {
                PressUseBtn(chopUseBtn_Img, introChopUse_Btn);
            });

        }

        // Menu also needs the experience bar, and its ExpNum text child, before GetMenuDic fills
        // the grid.
        if (CompareTag("Menu"))
        {
            intro_ExpSlider = introBackground.Find("Exp").GetComponent<Slider>();
            intro_ExpText = intro_ExpSlider.transform.Find("ExpNum").GetComponent<Text>();
            GetMenuDic();
        }
        if (CompareTag("Theme"))
        {
            GetThemeDic();
        }
        // Rival fills the status text, experience bar, level-digit image and experience text used
        // by PressInfo.
        if (CompareTag("Rival"))
        {
            intro_Status = introBackground.Find("StatusText").GetComponent<Text>();

            intro_ExpSlider = introBackground.Find("Exp").GetComponent<Slider>();

            intro_LevelImage = introBackground.Find("Exp").Find("LevelNum").GetComponent<Image>();

            intro_ExpText = introBackground.Find("Exp").Find("ExpNum").GetComponent<Text>();

            GetRivalDic();
        }
        if (CompareTag("Chopsticks"))
        {
            GetChopsticksDic();
        }

        // Captured after the grid is filled, so ResetMenus can return the list to this starting
        // position.
        defaultPos = collections_ScrollRect.verticalNormalizedPosition;

        // Both load by path from Resources. The prefab is cloned by UnlockWindow, and the badge
        // sprite is shown for point requirements.
        unlockWindow = Resources.Load("Prefeb/CollectionUnlock") as GameObject;
        point = Resources.Load("Textures/UI/Main/img_huizhang", typeof(Sprite)) as Sprite;

        // Loads img_0 to img_9 in order, so list index equals the digit shown.
        for (int i = 0; i < 10; ++i)
        {//0-9数字
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
        }
    }

    /// <summary>
    /// Refreshes every grid entry from GlobalData for this tag. OnEnable calls it again on each
    /// later activation, so its changes must be safe to repeat.
    /// </summary>
    void Start()
    {
        tweenWindow_MenuBack = transform.Find("MenuImage").GetComponent<Animator>();
        tweenWindow_Scroll = collections_ScrollRect.GetComponent<Animator>();

        // These triggers fire on every run, replaying the opening animation whenever the screen is
        // re-enabled.
        tweenWindow_MenuBack.SetTrigger("Open");
        tweenWindow_Scroll.SetTrigger("Open");

        // Sends the dimming panel behind everything, since no popup is open when the screen
        // starts.
        backGround.SetAsFirstSibling();

        if (CompareTag("Menu"))
        {
            //遍历所有已在字典内的食物
            for (int i = 0; i < coll_Btn.Count; i++)
            {
                // The button name was set by GetMenuDic to the food id, so index i maps to id
                // 10000 + i.
                if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].unlock == false)
                {
                    btn_Txt[i].text = "???";
                    // A locked food whose point requirement (PointText, filled from
                    // money_integral) is met is unlocked here without gold. For example, 500
                    // points against a requirement of 300 flips the tag to "True", sets unlock and
                    // saves.
                    if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text))
                    {
                        coll_Btn[i].tag = "True";

                        // Full colour needs the food to have been collected at least once. An
                        // unlocked food with food_TotalCount 0 keeps the grey tint and the unlock
                        // frame.
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_TotalCount > 0)
                        {
                            btn_Img[i].color = unlock_Color;
                            btnUnlockImg[i].gameObject.SetActive(false);
                        }

                        btn_Txt[i].text = title_Str_List[i];
                        // food_Level 1–3 switches on the matching Rare badge; level 0 shows none.
                        // This loop only switches badges on, never off.
                        if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 1)
                        {
                            coll_Btn[i].transform.Find("Rare1").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 2)
                        {
                            coll_Btn[i].transform.Find("Rare2").gameObject.SetActive(true);
                        }
                        else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 3)
                        {
                            coll_Btn[i].transform.Find("Rare3").gameObject.SetActive(true);
                        }

                        GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].unlock = true;
                        // Saves once for each food unlocked in this pass.
                        GlobalData.Instance.SaveplayerInfo();
                    }
                }
                else
                {

                    // Already unlocked: the badge, name and colour follow the same rules as a
                    // newly unlocked food.
                    if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 1)
                    {
                        coll_Btn[i].transform.Find("Rare1").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 2)
                    {
                        coll_Btn[i].transform.Find("Rare2").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_Level == 3)
                    {
                        coll_Btn[i].transform.Find("Rare3").gameObject.SetActive(true);
                    }

                    btn_Txt[i].text = title_Str_List[i];

                    if (GlobalData.Instance.m_Food_Dic[int.Parse(coll_Btn[i].name)].food_TotalCount > 0)
                    {
                        btn_Img[i].color = unlock_Color;
                        btnUnlockImg[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else if (CompareTag("Theme"))
        {
            // Theme tags come from m_Title_Dic[...].unlock in GetThemeDic, so the tag check stands
            // in for the dictionary flag.
            for (int i = 0; i < coll_Btn.Count; i++)
            {
                Transform coll_Btn_T = coll_Btn[i].transform;
                if (coll_Btn[i].CompareTag("False"))
                {
                    btn_Txt[i].text = "???";
                    // As with foods, enough points unlock a title here without gold and save the
                    // change.
                    if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text))
                    {
                        coll_Btn[i].tag = "True";

                        // i + 100 equals the id that GetThemeDic stored in the button name, so
                        // this lookup and the name-based one below address the same title.
                        btn_Txt[i].text = GlobalData.Instance.m_Title_Dic[i + 100].name;
                        btn_Img[i].color = unlock_Color;

                        // Unlocked title names move to this local y offset; PressUnlockConfirm
                        // applies the same offset after a purchase.
                        coll_Btn[i].transform.Find("Text").transform.localPosition = new Vector3(0, -223.5f, 0);

                        btnUnlockImg[i].gameObject.SetActive(false);

                        GlobalData.Instance.m_Title_Dic[int.Parse(coll_Btn[i].name)].unlock = true;
                        GlobalData.Instance.SaveplayerInfo();

                        // Hides the price widgets and shows the description instead.
                        coll_Btn_T.Find("UnlockText").gameObject.SetActive(false);
                        coll_Btn_T.Find("PointText").gameObject.SetActive(false);
                        coll_Btn_T.Find("Image").gameObject.SetActive(false);

                        coll_Btn_T.Find("IntroText").gameObject.SetActive(true);
                    }
                }
                else if (coll_Btn[i].CompareTag("True"))
                {
                    coll_Btn[i].transform.Find("Text").transform.localPosition = new Vector3(0, -223.5f, 0);

                    btn_Txt[i].text = GlobalData.Instance.m_Title_Dic[i + 100].name;
                    btn_Img[i].color = unlock_Color;

                    btnUnlockImg[i].gameObject.SetActive(false);

                    coll_Btn_T.Find("UnlockText").gameObject.SetActive(false);
                    coll_Btn_T.Find("PointText").gameObject.SetActive(false);
                    coll_Btn_T.Find("Image").gameObject.SetActive(false);

                    coll_Btn_T.Find("IntroText").gameObject.SetActive(true);
                }
            }
        }
        else if (CompareTag("Rival"))
        {
            // An unset avatar (0) defaults to id 5000 and is saved before the grid is drawn, so
            // the Using marker below always has a match.
            if (GlobalData.Instance.curUsingAvatar == 0)
            {
                GlobalData.Instance.curUsingAvatar = 5000;
                GlobalData.Instance.SaveplayerInfo();
            }
            for (int i = 0; i < coll_Btn.Count; i++)
            {
                Transform coll_Btn_T = coll_Btn[i].transform;
                if (coll_Btn[i].CompareTag("False"))
                {
                    btn_Txt[i].text = "???";

                    // unlockFoodId 0 means the requirement is points (integral). Any other value
                    // names a food whose total count must reach unlockFoodNum.
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodId == 0)
                    {
                        // 5011 is marked unlockable whatever the points, because IntroUnlockBtn
                        // unlocks it through an ad.
                        if (int.Parse(coll_Btn[i].name) == 5011)
                        {
                            btn_Txt[i].text = "可解锁";
                            coll_Btn[i].transform.Find("New").gameObject.SetActive(true);
                        }
                        else
                        {
                            // Points only add the "可解锁" label and the New badge. Unlike Menu and
                            // Theme, nothing is unlocked here; the player still confirms through
                            // IntroUnlockBtn.
                            if (GlobalData.Instance.Playerintegral >= int.Parse(btnPointRequired_Txt_List[i].text))
                            {

                                btn_Txt[i].text = "可解锁";
                                coll_Btn[i].transform.Find("New").gameObject.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        // For example, unlockFoodNum 10 and food_TotalCount 12 show the New badge;
                        // with a count of 8 the entry stays "???".
                        if (GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodId].food_TotalCount >= GlobalData.Instance.m_AI_Dic[int.Parse(coll_Btn[i].name)].unlockFoodNum)
                        {
                            btn_Txt[i].text = "可解锁";
                            coll_Btn[i].transform.Find("New").gameObject.SetActive(true);
                        }
                    }
                }
                else if (coll_Btn[i].CompareTag("True"))
                {
                    // The name comes from m_AI_Dic[i + 5000], matching the id GetRivalDic stored
                    // in the button name.
                    btn_Img[i].color = unlock_Color;
                    btn_Txt[i].text = GlobalData.Instance.m_AI_Dic[i + 5000].name_CN;
                    // For rivals the UnlockFrameImage marks unlocked entries, the opposite of Menu
                    // and Theme.
                    btnUnlockImg[i].gameObject.SetActive(true);

                    coll_Btn_T.Find("UnlockText").gameObject.SetActive(false);
                    coll_Btn_T.Find("PointText").gameObject.SetActive(false);
                    coll_Btn_T.Find("Image").gameObject.SetActive(false);

                    coll_Btn_T.Find("IntroText").gameObject.SetActive(true);
                    coll_Btn[i].transform.Find("New").gameObject.SetActive(false);
                    // Once 5011 is unlocked, its ad icon is hidden.
                    if (int.Parse(coll_Btn[i].name) == 5011)
                    {
                        coll_Btn[i].transform.Find("AdsIcon").gameObject.SetActive(false);
                    }
                }

                // Shows the Using marker only on the equipped avatar. When the id is 0 the first
                // grid button keeps the marker instead.
                if (int.Parse(coll_Btn[i].name) == GlobalData.Instance.curUsingAvatar)
                {
                    coll_Btn[i].transform.Find("Using").gameObject.SetActive(true);
                }
                else
                {
                    if(GlobalData.Instance.curUsingAvatar == 0)
                    {
                        coll_Btn[0].transform.Find("Using").gameObject.SetActive(true);
                    }
                    else
                    {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }

                
            }
        }
        else if (CompareTag("Chopsticks"))
        {
            // Chopsticks have no automatic unlock: the tag alone decides between the grey "???"
            // state and the unlocked state.
            for (int i = 0; i < coll_Btn.Count; i++)
            {
                if (coll_Btn[i].CompareTag("False"))
                {
                    btn_Img[i].color = lock_Color;
                    btn_Txt[i].text = "???";
                }
                else if (coll_Btn[i].CompareTag("True"))
                {
                    btn_Img[i].color = unlock_Color;
                    // Unlocked chopstick icons are resized to 143×143; PressUnlockConfirm and
                    // Unlock_1004 apply the same size.
                    btn_Img[i].rectTransform.sizeDelta = new Vector2(143f, 143f);
                    btn_Txt[i].text = GlobalData.Instance.m_Chop_Dic[i + 1000].name_CN;
                    btnUnlockImg[i].gameObject.SetActive(true);

                    // Once chopsticks 1004 are unlocked, their ad icon is hidden.
                    if (int.Parse(coll_Btn[i].name) == 1004)
                    {
                        coll_Btn[i].transform.Find("AdsIcon").gameObject.SetActive(false);
                    }
                }

                // When curUsingChop is 0, the first button (id 1000 from GetChopsticksDic) carries
                // the Using marker. PressInfo also treats 1000 as equipped in that case.
                if (int.Parse(coll_Btn[i].name) == GlobalData.Instance.curUsingChop)
                {
                    coll_Btn[i].transform.Find("Using").gameObject.SetActive(true);
                }
                else
                {
                    if(GlobalData.Instance.curUsingChop == 0)
                    {
                        coll_Btn[0].transform.Find("Using").gameObject.SetActive(true);
                    }
                    else
                    {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }
            }
        }

        // From here on OnEnable re-runs Start itself.
        isFirstStart = false;
    }

    /// <summary>
    /// Unity calls OnEnable before the first Start, so the flag prevents a double run on first
    /// activation. Each later re-enable refreshes the grid from GlobalData.
    /// </summary>
    void OnEnable()
    {
        if (!isFirstStart)
        {
            Start();
        }
    }

    /// <summary>
    /// Advances the three popup animations one frame at a time. The handlers only set a state, and
    /// this method turns the state into triggers and, at the end of a close, deactivation.
    /// </summary>
    void Update()
    {
        // Each popup is handled only while its root object is active, so a state set on a hidden
        // popup waits until it is shown.
        if (intro.gameObject.activeSelf)
        {
            switch (tweenCtrl)
            {
                case TweenCtrl.endTween:
                    // The Close trigger is re-set every frame until the background's scale reaches
                    // zero. Unity's Vector3 equality is approximate, but the close animation still
                    // has to end at scale zero, or the popup stays active in endTween.
                    tweenWindow.SetTrigger("Close");
                    if (introBackground.localScale == Vector3.zero)
                    {
                        // Scale goes back to one before the popup is hidden, so it is not left at
                        // zero the next time it is activated.
                        introBackground.localScale = Vector3.one;
                        tweenCtrl = TweenCtrl.idle;
                        intro.gameObject.SetActive(false);

                        // Back behind the grid, since no popup is open on this layer any more.
                        backGround.SetAsFirstSibling();
                    }
                    break;
                case TweenCtrl.startTween:
                    // The state is not reset after the trigger, so Open is re-set every frame
                    // until a close request switches to endTween.
                    tweenWindow.SetTrigger("Open");
                    break;
                case TweenCtrl.idle:
                    break;
                default:
                    break;

            }
        }

        if (unlock.gameObject.activeSelf)
        {
            switch (unlockTweenCtrl)
            {
                case UnlockTweenCtrl.endTween:
                    // Same close sequence as the detail popup, keyed on the unlock Background's
                    // scale.
                    unlocktweenWindow.SetTrigger("Close");
                    if (unlockBackground.localScale == Vector3.zero)
                    {
                        unlockBackground.localScale = Vector3.one;
                        unlockTweenCtrl = UnlockTweenCtrl.idle;
                        unlock.gameObject.SetActive(false);
                        backGround.SetAsFirstSibling();
                    }
                    break;
                case UnlockTweenCtrl.startTween:
                    unlocktweenWindow.SetTrigger("Open");
                    break;
                case UnlockTweenCtrl.idle:
                    break;
                default:
                    break;

            }
        }

        if (viewAds.gameObject.activeSelf)
        {
            switch (adsTweenCtrl)
            {
                case AdsTweenCtrl.endTween:
                    adstweenWindow.SetTrigger("Close");
                    // For the ad popup the scale check is on AdsAnima, the transform that carries
                    // its Animator.
                    if (adsAnima_Trans.localScale == Vector3.zero)
                    {
                        adsAnima_Trans.localScale = Vector3.one;
                        adsTweenCtrl = AdsTweenCtrl.idle;
                        viewAds.gameObject.SetActive(false);
                        // The result panel is hidden with the popup, so the next ad popup opens
                        // without an old message.
                        viewAdsResult.gameObject.SetActive(false);
                        // Instead of moving to the back, the panel takes the unlock popup's index,
                        // which pushes the unlock popup one place up so it stays above the panel.
                        backGround.SetSiblingIndex(unlock.GetSiblingIndex());
                    }
                    break;
                case AdsTweenCtrl.startTween:
                    adstweenWindow.SetTrigger("Open");
                    break;
                case AdsTweenCtrl.idle:
                    break;
                default:
                    break;

            }
        }
    }

    /// <summary>
    /// Called through the listeners added in GetScrollRectBtn. It stores the clicked entry in the
    /// temp_* fields, fills the detail popup for this tag, and opens it. For a locked Theme entry
    /// it opens the unlock popup instead. The later handlers depend on the fields set here.
    /// </summary>
    void PressInfo(GameObject obj)
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        currentPress = obj.transform;

        temp_Btn = currentPress.GetComponent<Button>();

        // Chopstick buttons nest BtnImage one level deeper, under "Image", the same layout
        // GetChopsticksDic reads.
        if (CompareTag("Chopsticks"))
        {
            temp_Img = currentPress.transform.Find("Image").Find("BtnImage").GetComponent<Image>();
        }
        else
        {
            temp_Img = currentPress.transform.Find("BtnImage").GetComponent<Image>();
        }

        tempTitle_Txt = currentPress.transform.Find("Text").GetComponent<Text>();

        // Theme and Rival keep handles on the pressed button's price and intro widgets so their
        // unlock paths can swap them.
        if (CompareTag("Theme"))
        {
            themeUnlockText = currentPress.Find("UnlockText");
            themePointText = currentPress.Find("PointText");
            themePointImg = currentPress.Find("Image");
            themeIntroText = currentPress.Find("IntroText");
        }
        else if (CompareTag("Rival"))
        {
            themeUnlockText = currentPress.Find("UnlockText");
            themePointText = currentPress.Find("PointText");
            themePointImg = currentPress.Find("Image");
            themeIntroText = currentPress.Find("IntroText");
        }

        #region 判断开始类型
        if (CompareTag("Menu"))
        {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();

            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            // A locked food shows "???" for every stat and hides all rarity badges in the popup.
            if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].unlock == false)
            {
                intro_Txt.text = string.Format("{0}\n\n分类：{1}\n主题：{2}", "???", "???", "???");
                class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}",
                    "???", "???", "???");

                introBackground.transform.Find("Rare1").gameObject.SetActive(false);
                introBackground.transform.Find("Rare2").gameObject.SetActive(false);
                introBackground.transform.Find("Rare3").gameObject.SetActive(false);
            }
            else
            {
                intro_Txt.text = tempIntro_Txt.text;
                // GetStatus turns each raw value into a band; for example, Feed_degree 7 gives "中"
                // and cooked_Time 4 gives "快".
                class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}",
                    GetStatus("degree", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].Feed_degree),
                    GetStatus("cook", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_Time),
                    GetStatus("cookbad", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_bad_Time));

                // The badges are exclusive here: the matching one is shown and the other two
                // hidden. A level outside 0–3 leaves them as they were.
                if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 1)
                {
                    introBackground.transform.Find("Rare1").gameObject.SetActive(true);
                    introBackground.transform.Find("Rare2").gameObject.SetActive(false);
                    introBackground.transform.Find("Rare3").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 2)
                {
                    introBackground.transform.Find("Rare2").gameObject.SetActive(true);
                    introBackground.transform.Find("Rare1").gameObject.SetActive(false);
                    introBackground.transform.Find("Rare3").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 3)
                {
                    introBackground.transform.Find("Rare3").gameObject.SetActive(true);
                    introBackground.transform.Find("Rare1").gameObject.SetActive(false);
                    introBackground.transform.Find("Rare2").gameObject.SetActive(false);
                }
                else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level == 0)
                {
                    introBackground.transform.Find("Rare1").gameObject.SetActive(false);
                    introBackground.transform.Find("Rare2").gameObject.SetActive(false);
                    introBackground.transform.Find("Rare3").gameObject.SetActive(false);
                }
            }

            // The Menu popup opens for locked and unlocked foods alike; only the texts differ.
            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;

            // Plays the pressed food's normal-state sound.
            m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(currentPress.name));

            // The popup goes to the top of the sibling order with the dimming panel directly
            // beneath it, so it covers the grid but not the popup.
            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);


            tempBtnUnlockImg = currentPress.transform.Find("UnlockFrameImage");

            // The title follows the button tag set by GetMenuDic or Start, not the dictionary flag
            // used above.
            if (obj.CompareTag("True"))
            {
                title_Txt.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN;
            }
            else
            {
                title_Txt.text = "???";
            }

            intro_Img.sprite = temp_Img.sprite;
            intro_Img.preserveAspect = true;


            // Below level 3 the bar shows progress to the next level. The threshold is a float, so
            // this is not integer division: food_Count 6 against 20 gives 0.3 and "6/20". At level
            // 3 or above the bar is full and shows the raw count.
            if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level < 3)
            {
                intro_ExpSlider.value = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count /
                    GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level, int.Parse(currentPress.name));

                intro_ExpText.text = string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count,
                    GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Level, int.Parse(currentPress.name)));
            }
            else
            {
                intro_ExpSlider.value = 1;
                intro_ExpText.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count.ToString();
            }

            // GoldText holds money_buy, written by GetMenuDic; int.Parse throws if the text is not
            // a whole number.
            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }
        else if (CompareTag("Theme"))
        {
            // Theme fills the popup here but opens nothing yet; the tag check at the end of this
            // method chooses between the detail and unlock popups.
            tempBtnUnlockImg = currentPress.transform.Find("UnlockFrameImage");

            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            title_Txt.text = GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name;
            intro_Txt.text = tempIntro_Txt.text;

            intro_Img.sprite = temp_Img.sprite;

            // Shows the title's taste name and its win count.
            class_Txt.text = string.Format("口味：{0}", GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].taste.name);
            intro_EatCount.text = string.Format("胜场：{0}", GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].title_WinCount);

            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }
        else if (CompareTag("Rival"))
        {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();
            // A locked rival shows the unlock marker, hides the Use button and masks the title and
            // description.
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock == false)
            {
                introUnlock.gameObject.SetActive(true);
                introBackground.Find("Use").gameObject.SetActive(false);
                title_Txt.text = "???";
                intro_Txt.text = "???";
            }
            else
            {
                introUnlock.gameObject.SetActive(false);
                introBackground.Find("Use").gameObject.SetActive(true);
                title_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;
                intro_Txt.text = tempIntro_Txt.text;
            }

            // The equipped avatar gets the "used" sprite and a disabled Use button; any other
            // avatar gets the "unused" sprite and an enabled one.
            if (int.Parse(currentPress.name) == GlobalData.Instance.curUsingAvatar)
            {
                introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                introBackground.Find("Use").GetComponent<Button>().enabled = false;
            }
            else
            {
                introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                introBackground.Find("Use").GetComponent<Button>().enabled = true;
            }

            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;

            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);


            tempBtnUnlockImg = currentPress.transform.Find("UnlockFrameImage");

            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            intro_Img.sprite = temp_Img.sprite;

            // The digit sprite is chosen by the level directly, so level 3 shows img_3.
            int avatarLevel = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Level;
            intro_LevelImage.sprite = number_Spr[avatarLevel];
            // Below level 9 the bar shows progress toward the threshold GetCurLevelupExp returns.
            // For example, avatar_Exp 45 at level 3 with level_ThreeExp 60 gives 0.75 and "45/60".
            // From level 9 the bar is full.
            if (avatarLevel < 9)
            {

                intro_ExpSlider.value = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp /
                    GetCurLevelupExp(avatarLevel, int.Parse(currentPress.name));

                intro_ExpText.text = string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp,
                    GetCurLevelupExp(avatarLevel, int.Parse(currentPress.name)));
            }
            else
            {
                intro_ExpSlider.value = 1;
                intro_ExpText.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].avatar_Exp.ToString();
            }

            #region 判断最低多少分  多少分一下都是中

            // Dodge-rate band: missSp above 50 is "高", below 35 is "低", and 35 through 50 is "中".
            // A locked rival shows "???" for every field.
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50)
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                   GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                   GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                   GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                   GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                   "高");
                }
                else
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                   "???",
                   "???",
                   "???",
                   "???",
                   "???");
                }
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35)
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                  "低");
                }
                else
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                  "???",
                  "???",
                  "???",
                  "???",
                  "???");
                }
            }
            else
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                  GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                  "中");
                }
                else
                {
                    intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                  "???",
                  "???",
                  "???",
                  "???",
                  "???");
                }
            }
            #endregion

            #region 判断最低多少分  多少分一下都是中
            // Appetite band from Feed_degree (100 or less "小", above 160 "大", otherwise "中")
            // combined with a speed band from moveSpeed (above 1 "高", below 1 "低", exactly 1 "中").
            // Locked rivals show "???".
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100)
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160)
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }
            else
            {
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
                else
                {
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock)
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
                    }
                    else
                    {
                        class_Txt.text = string.Format("食量：{0}\n速度：{1}", "???", "???");
                    }
                }
            }
            #endregion

            // Rival prices come from unlockGold, written into GoldText by GetRivalDic.
            currentPressGold = int.Parse(tempGoldRequired_Txt.text);

            // PressUseBtn shows this marker when the avatar is equipped.
            tempUsingImg = currentPress.transform.Find("Using");
        }
        else if (CompareTag("Chopsticks"))
        {
            tempIntro_Txt = currentPress.Find("IntroText").GetComponent<Text>();

            // 金币价格
            tempGoldRequired_Txt = currentPress.Find("GoldText").GetComponent<Text>();

            // A locked chopstick shows its price line. Id 1004 shows "免费" without the gold icon
            // because it is unlocked by ad; others show the GoldText price.
            if (!GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock)
            {
                introUnlock.gameObject.SetActive(true);
                introBackground.Find("Use").gameObject.SetActive(false);
                intro_Txt.text = "???";
                class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}", "???", "???", "???");

                introBackground.Find("UnlockText").gameObject.SetActive(true);
                introBackground.Find("PointText").gameObject.SetActive(true);

                if (int.Parse(currentPress.name) == 1004)
                {
                    introBackground.Find("GoldImage").gameObject.SetActive(false);
                    introBackground.Find("PointText").GetComponent<Text>().text = "免费";
                }
                else
                {
                    introBackground.Find("GoldImage").gameObject.SetActive(true);
                    introBackground.Find("PointText").GetComponent<Text>().text = tempGoldRequired_Txt.text;
                }
            }
            else
            {
                introUnlock.gameObject.SetActive(false);
                introBackground.Find("Use").gameObject.SetActive(true);
                introBackground.Find("GoldImage").gameObject.SetActive(false);
                intro_Txt.text = tempIntro_Txt.text;

                introBackground.Find("UnlockText").gameObject.SetActive(false);
                introBackground.Find("PointText").gameObject.SetActive(false);

                // fightBonus is stored as a fraction and shown as a percentage: 0.15 is displayed
                // as "+15%". beat and gold are shown as stored.
                class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
                    GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100
                    , GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);
            }

            // With no chopsticks recorded (0), id 1000 is treated as equipped, matching the marker
            // rule in Start.
            if (GlobalData.Instance.curUsingChop == 0)
            {
                if (int.Parse(currentPress.name) == 1000)
                {
                    introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = false;
                }
                else
                {
                    introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = true;
                }
            }
            else
            {
                if (int.Parse(currentPress.name) == GlobalData.Instance.curUsingChop)
                {
                    introBackground.Find("Use").GetComponent<Image>().sprite = usedChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = false;
                }
                else
                {
                    introBackground.Find("Use").GetComponent<Image>().sprite = unuseChop_Spr;
                    introBackground.Find("Use").GetComponent<Button>().enabled = true;
                }
            }

            intro.gameObject.SetActive(true);
            tweenCtrl = TweenCtrl.startTween;

            intro.SetAsLastSibling();
            backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);

            tempBtnUnlockImg = currentPress.transform.Find("UnlockFrameImage");

            tempUsingImg = currentPress.transform.Find("Using");

            // The title is copied from the grid button's text, which is "???" while the entry is
            // locked.
            title_Txt.text = tempTitle_Txt.text;
            intro_Img.sprite = temp_Img.sprite;

            intro_EatCount.text = string.Format("胜场：{0}", GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].chop_WinCount);

            // Writes fightBonus to the Unity console.
            print(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus);

            currentPressGold = int.Parse(tempGoldRequired_Txt.text);
        }
        #endregion

        #region 判断信息窗口是否打开
        // Only Theme branches on the button tag here: unlocked titles open the detail popup, and
        // locked ones go straight to the unlock popup with the price and icon. The other modes
        // have already opened the detail popup.
        if (obj.CompareTag("True"))
        {
            if (CompareTag("Theme"))
            {
                intro.gameObject.SetActive(true);
                tweenCtrl = TweenCtrl.startTween;

                intro.SetAsLastSibling();
                backGround.SetSiblingIndex(intro.GetSiblingIndex() - 1);
            }
        }
        else if (obj.CompareTag("False"))
        {
            if (CompareTag("Theme"))
            {
                unlockGold_Txt.text = tempGoldRequired_Txt.text;

                unlock_Img.sprite = temp_Img.sprite;
                // Keeps the icon's proportions inside the unlock popup's image frame.
                unlock_Img.preserveAspect = true;
                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;

                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }

        }
        #endregion
    }

    /// <summary>
    /// 图鉴详细信息-图片按钮
    /// </summary>
    public void IntroImageChange()
    {
        // Switches the detail image between the pressed food's normal and eat sprites and plays
        // the matching sound. It reads m_Food_Dic by the pressed id, so it only fits Menu entries.
        if (intro_Img.sprite == GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal)
        {
            intro_Img.sprite = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Eat;

            m_AudioMgr.PlayDynamicFoodEatAudioByName(int.Parse(currentPress.name));
        }
        else
        {
            intro_Img.sprite = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal;

            m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(currentPress.name));
        }
    }

    /// <summary>
    /// 按下解锁按钮
    /// </summary>
    public void IntroUnlockBtn()
    {
        // Rival: 5011 opens the ad popup. Other rivals open the unlock popup, showing either a
        // gold confirmation or a progress view, depending on unlockCondition.
        if (CompareTag("Rival"))
        {
            print(currentPress.name);
            if (currentPress.name == "5011")
            {
                viewAds.gameObject.SetActive(true);

                // The result panel is hidden so the popup starts at the ad prompt.
                viewAdsResult.gameObject.SetActive(false);

                viewAdsBackground.Find("AdsText").GetComponent<Text>().text = "观看一段视频即可解锁";
                adsTweenCtrl = AdsTweenCtrl.startTween;
                viewAds.SetAsLastSibling();
                backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
            }
            else
            {
                // When the requirement is met, the popup asks for gold confirmation with the price
                // taken from GoldText.
                if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockCondition)
                {
                    unlockGold_Txt.gameObject.SetActive(true);
                    LockFrame.gameObject.SetActive(false);

                    unlockGold_Txt.text = tempGoldRequired_Txt.text;
                    unlockGold_Txt.transform.Find("UnlockText").GetComponent<Text>().text = "是否解锁新的角色？\n花费：";

                    unlock_Cancel.gameObject.SetActive(true);
                    unlock_Confirm.gameObject.SetActive(true);
                    unlock_LockConfirm.gameObject.SetActive(false);
                }
                else
                {
                    unlockGold_Txt.gameObject.SetActive(false);
                    LockFrame.gameObject.SetActive(true);

                    // The progress view shows the badge with points, or the required food with its
                    // count. For example, 4 of 10 dumplings collected reads "4/10".
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId == 0)
                    {
                        LockImage.sprite = point;
                        LockText_Txt.text = string.Format("{0}/{1}", GlobalData.Instance.Playerintegral, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].integral);
                    }
                    else
                    {
                        LockImage.sprite = GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId].food_Spr_Normal;
                        LockText_Txt.text = string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodId].food_TotalCount, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlockFoodNum);
                    }

                    // Only LockConfirm remains, so a rival cannot be bought before its requirement
                    // is met.
                    unlock_Cancel.gameObject.SetActive(false);
                    unlock_Confirm.gameObject.SetActive(false);
                    unlock_LockConfirm.gameObject.SetActive(true);
                }

                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;
                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }
        }
        else if (CompareTag("Chopsticks"))
        {
            // Chopsticks: 1004 opens the ad popup. Every other chopstick goes straight to gold
            // confirmation, with no requirement check.
            if (currentPress.name == "1004")
            {
                viewAds.gameObject.SetActive(true);
                viewAdsResult.gameObject.SetActive(false);
                viewAdsBackground.Find("AdsText").GetComponent<Text>().text = "观看一段视频即可解锁";
                adsTweenCtrl = AdsTweenCtrl.startTween;
                viewAds.SetAsLastSibling();
                backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
            }
            else
            {
                unlockGold_Txt.gameObject.SetActive(true);
                LockFrame.gameObject.SetActive(false);

                unlockGold_Txt.text = tempGoldRequired_Txt.text;
                unlockGold_Txt.transform.Find("UnlockText").GetComponent<Text>().text = "是否解锁新的筷子？\n花费：";

                unlock_Cancel.gameObject.SetActive(true);
                unlock_Confirm.gameObject.SetActive(true);
                unlock_LockConfirm.gameObject.SetActive(false);

                unlock.gameObject.SetActive(true);
                unlockTweenCtrl = UnlockTweenCtrl.startTween;
                unlock.SetAsLastSibling();
                backGround.SetSiblingIndex(unlock.GetSiblingIndex() - 1);
            }
        }

    }

    /// <summary>
    /// 取消观看赞助
    /// </summary>
    public void PressViewAdsCancel()
    {
        // Only requests the close; Update hides the popup once its animation reaches zero scale.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        adsTweenCtrl = AdsTweenCtrl.endTween;
    }



    /// <summary>
    /// 解锁菜单时的确认解锁
    /// </summary>
    public void PressUnlockConfirm()
    {
        // Buys the pressed entry with gold, or offers an ad when gold is short. A purchase marks
        // the entry unlocked in GlobalData, deducts the price, saves, refreshes the grid button
        // and the detail popup for this tag, shows the celebration window, and closes the unlock
        // popup.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        // A price of 0 matches neither branch, so only the click sound plays. With no gold and a
        // positive price the ad route runs.
        if (GlobalData.Instance.PlayerGold <= 0 && currentPressGold != 0)
        {
            if (GlobalData.Instance.PlayerGold < currentPressGold)
            {
                CollectionViewAds();
            }
        }
        else if (GlobalData.Instance.PlayerGold > 0 && currentPressGold != 0)
        {
            // For example, 300 gold against a price of 200 unlocks and leaves 100. With 150 gold
            // the else branch below offers an ad instead.
            if (GlobalData.Instance.PlayerGold >= currentPressGold)
            {
                if (CompareTag("Menu"))
                {
                    // The icon turns full colour only if food_Count is above zero. The unlock
                    // frame is hidden either way.
                    if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Count > 0)
                    {
                        temp_Img.color = unlock_Color;
                    }
                    tempBtnUnlockImg.gameObject.SetActive(false);

                    tempTitle_Txt.text = GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN;
                    class_Txt.text = string.Format("饱食度：{0}\n煮熟时间：{1}\n耐久度：{2}",
                    GetStatus("degree", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].Feed_degree),
                    GetStatus("cook", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_Time),
                    GetStatus("cookbad", GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].cooked_bad_Time));

                    // The grid badge comes from food_Rare here: 2, 3 and 4 map to Rare1, Rare2 and
                    // Rare3, and any other value shows no badge.
                    if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Rare == 2)
                    {
                        currentPress.transform.Find("Rare1").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Rare == 3)
                    {
                        currentPress.transform.Find("Rare2").gameObject.SetActive(true);
                    }
                    else if (GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Rare == 4)
                    {
                        currentPress.transform.Find("Rare3").gameObject.SetActive(true);
                    }
                    GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].unlock = true;

                    // Deducts the gold, redraws the counter (cleared by ResetNumImage before
                    // ShowGoldNumber), then saves.
                    GlobalData.Instance.PlayerGold -= currentPressGold;
                    mstart.ResetNumImage();
                    mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);
                    GlobalData.Instance.SaveplayerInfo();

                    UnlockWindow(GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Food_Dic[int.Parse(currentPress.name)].food_Spr_Normal);
                }
                else if (CompareTag("Theme"))
                {
                    temp_Img.color = unlock_Color;
                    tempBtnUnlockImg.gameObject.SetActive(false);
                    tempTitle_Txt.text = GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name;
                    // Same name offset that Start uses for unlocked titles.
                    tempTitle_Txt.transform.localPosition = new Vector3(0, -223.5f, 0);

                    GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].unlock = true;

                    GlobalData.Instance.PlayerGold -= currentPressGold;
                    mstart.ResetNumImage();
                    mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);
                    GlobalData.Instance.SaveplayerInfo();

                    themeUnlockText.gameObject.SetActive(false);
                    themePointText.gameObject.SetActive(false);
                    themePointImg.gameObject.SetActive(false);

                    themeIntroText.gameObject.SetActive(true);

                    // The celebration window for a title shows its pot sprite.
                    UnlockWindow(GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].name, GlobalData.Instance.m_Title_Dic[int.Parse(currentPress.name)].title_Spr.pot);

                }
                else if (CompareTag("Chopsticks"))
                {

                    temp_Img.color = unlock_Color;
                    temp_Img.rectTransform.sizeDelta = new Vector2(143f, 143f);
                    // Chopsticks, like rivals, show the UnlockFrameImage once unlocked.
                    tempBtnUnlockImg.gameObject.SetActive(true);
                    tempTitle_Txt.text = GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN;

                    GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock = true;

                    GlobalData.Instance.PlayerGold -= currentPressGold;
                    mstart.ResetNumImage();
                    mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);
                    GlobalData.Instance.SaveplayerInfo();

                    // Updates the detail popup still open underneath to its unlocked state: Use
                    // button, real title, description and stats.
                    introUnlock.gameObject.SetActive(false);
                    introBackground.Find("Use").gameObject.SetActive(true);

                    title_Txt.text = tempTitle_Txt.text;
                    intro_Txt.text = tempIntro_Txt.text;

                    introBackground.Find("UnlockText").gameObject.SetActive(false);
                    introBackground.Find("PointText").gameObject.SetActive(false);
                    introBackground.Find("Image").gameObject.SetActive(false);

                    class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
                    GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100
                    , GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);

                    UnlockWindow(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].spr.icon);

                }
                else if (CompareTag("Rival"))
                {
                    temp_Img.color = unlock_Color;
                    tempBtnUnlockImg.gameObject.SetActive(true);
                    tempTitle_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;

                    GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock = true;

                    GlobalData.Instance.PlayerGold -= currentPressGold;
                    mstart.ResetNumImage();
                    mstart.ShowGoldNumber(GlobalData.Instance.PlayerGold);
                    GlobalData.Instance.SaveplayerInfo();

                    introUnlock.gameObject.SetActive(false);
                    introBackground.Find("Use").gameObject.SetActive(true);

                    // The New badge is cleared now that the rival is owned.
                    currentPress.transform.Find("New").gameObject.SetActive(false);

                    title_Txt.text = tempTitle_Txt.text;
                    intro_Txt.text = tempIntro_Txt.text;

                    themeUnlockText.gameObject.SetActive(false);
                    themePointText.gameObject.SetActive(false);
                    themePointImg.gameObject.SetActive(false);
                    themeIntroText.gameObject.SetActive(true);

                    UnlockWindow(GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].fightSpr.icon);

                    #region 判断最低多少分  多少分一下都是中

                    // Same dodge-rate bands as PressInfo, without the locked "???" case, since the
                    // rival has just been unlocked.
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50)
                    {
                        intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                       GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                       GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                       GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                       GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                       "高");
                    }
                    else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35)
                    {
                        intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                      "低");
                    }
                    else
                    {
                        intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
                      GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
                      "中");
                    }
                    #endregion
                    #region 判断最低多少分  多少分一下都是中
                    // Same appetite and speed bands as PressInfo.
                    if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100)
                    {
                        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
                        }
                        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
                        }
                        else
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
                        }
                    }
                    else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160)
                    {
                        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
                        }
                        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
                        }
                        else
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
                        }
                    }
                    else
                    {
                        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
                        }
                        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
                        }
                        else
                        {
                            class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
                        }
                    }
                    #endregion
                }

                // The "True" tag makes later PressInfo and Start runs treat the entry as unlocked.
                currentPress.tag = "True";

                // Redraws the point counter after any purchase.
                mstart.ShowPointNumber(GlobalData.Instance.Playerintegral);

                // Closes the unlock popup through Update's close sequence.
                unlockTweenCtrl = UnlockTweenCtrl.endTween;
            }
            else
            {
                // Not enough gold: the ad route runs instead.
                CollectionViewAds();
            }
        }
    }

    /// <summary>
    /// 展示解锁窗口
    /// </summary>
    void UnlockWindow(string text, Sprite image)
    {
        // Creates a new instance under this object for every unlock; only the latest one's title
        // and image stay referenced in UnlockWin_Txt and UnlockWin_Img.
        GameObject unlockShow = Instantiate(unlockWindow, transform);
        unlockShow.transform.localPosition = Vector3.zero;
        unlockShow.transform.localScale = Vector3.one;

        UnlockWin_Txt = unlockShow.transform.Find("TitleText").GetComponent<Text>();
        UnlockWin_Img = unlockShow.transform.Find("IntroImage").GetComponent<Image>();

        UnlockWin_Txt.text = text;
        UnlockWin_Img.sprite = image;

        if (CompareTag("Theme"))
        {
            // Title images are drawn at 90% scale in this window.
            UnlockWin_Img.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }

        UnlockWin_Img.preserveAspect = true;

        unlockShow.SetActive(true);

        // Moved to the last sibling so it covers the popups and the dimming panel.
        unlockShow.transform.SetAsLastSibling();
    }

    /// <summary>
    /// 解锁菜单时的取消解锁
    /// </summary>
    public void PressUnlockCancel()
    {
        // Only requests the close; the unlock popup hides after its close animation.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }

    /// <summary>
    /// 列表里观看赞助按钮
    /// </summary>
    public void CollectionViewAds()
    {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        // Picks the ad by the pressed id: rival 5011 and chopsticks 1004 have their own ad keys.
        // Any other entry gets the gold ad while isDailyAds is false. Each path sets its public
        // flag before mstart.PlayAllAds is called.
        if (int.Parse(currentPress.name) == 5011)
        {
            isAds_5011 = true;

            Debug.Log("====ColletionCtrl===go to renwu ad=======");
            mstart.PlayAllAds("renwu");
        }
        else if (int.Parse(currentPress.name) == 1004)
        {
            isAds_1004 = true;

            Debug.Log("====ColletionCtrl===go to kuaizi ad=======");
            mstart.PlayAllAds("kuaizi");
        }
        else
        {
            if (!GlobalData.Instance.isDailyAds)
            {
                isCollAds = true;

                Debug.Log("====ColletionCtrl===go to jinbi ad=======");
                mstart.PlayAllAds("jinbi");
            }
            else
            {
                // Once the daily gold ads are used up, the ad popup opens directly on its result
                // panel with the limit message instead of playing an ad.
                OpenViewAdsResult();
                viewAdsResult_Txt.text = "今日广告获取金币已达上限\n请明日再尝试!";
                viewAdsResult.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 打开观看赞助成功的结果菜单
    /// </summary>
    public void OpenViewAdsResult()
    {
        // Opens the ad popup above everything, with the dimming panel directly below it.
        viewAds.gameObject.SetActive(true);
        adsTweenCtrl = AdsTweenCtrl.startTween;

        viewAds.SetAsLastSibling();
        backGround.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
    }

    /// <summary>
    /// 赞助解锁成功的回退
    /// </summary>
    public void PrtessAdsResultReturn()
    {
        // Closes the ad popup; when the close finishes, Update also hides the result panel.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        adsTweenCtrl = AdsTweenCtrl.endTween;
    }

    /// <summary>
    /// 点击使用按钮
    /// </summary>
    public void PressUseBtn(Image image, Button button)
    {
        // A disabled button means the entry is already equipped, so the call does nothing.
        // PressInfo enables the button again for entries that are not equipped.
        if (button.enabled)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            if (CompareTag("Chopsticks"))
            {
                image.sprite = usedChop_Spr;

                // The id comes from the button PressInfo stored, then it is saved immediately.
                GlobalData.Instance.curUsingChop = int.Parse(temp_Btn.name);
                GlobalData.Instance.SaveplayerInfo();

                tempUsingImg.gameObject.SetActive(true);
                // Clears the Using marker on every other button; the marker on the pressed entry
                // was just switched on.
                for (int i = 0; i < coll_Btn.Count; i++)
                {
                    if (coll_Btn[i].name != GlobalData.Instance.curUsingChop.ToString())
                    {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }

                // Disables the button so pressing it again does nothing while this item stays
                // equipped.
                button.enabled = false;
            }
            else if (CompareTag("Rival"))
            {
                image.sprite = usedChop_Spr;

                GlobalData.Instance.curUsingAvatar = int.Parse(temp_Btn.name);
                GlobalData.Instance.SaveplayerInfo();

                tempUsingImg.gameObject.SetActive(true);

                for (int i = 0; i < coll_Btn.Count; i++)
                {
                    if (coll_Btn[i].name != GlobalData.Instance.curUsingAvatar.ToString())
                    {
                        coll_Btn[i].transform.Find("Using").gameObject.SetActive(false);
                    }
                }

                button.enabled = false;
            }
        }
    }

    /// <summary>
    /// 按下返回按钮
    /// </summary>
    public void PressInfoClose()
    {
        // Only requests the close; Update hides the detail popup after its animation.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        tweenCtrl = TweenCtrl.endTween;
    }

    /// <summary>
    /// 初始化菜单点击事件
    /// </summary>
    void GetScrollRectBtn()
    {
        // Every direct child of the scroll content becomes a grid entry, in child order. The
        // Get*Dic methods rely on that order, since they map index i to dictionary id base + i.
        for (int i = 0; i < collections_ScrollRect.content.childCount; i++)
        {
            // Declared inside the loop, so each listener captures its own button object. PressInfo
            // reads the button's name at click time, so it sees the id assigned later by the
            // Get*Dic methods.
            GameObject collectionsBtn_Obj = collections_ScrollRect.content.GetChild(i).gameObject;
            Button clickButton = collectionsBtn_Obj.GetComponent<Button>();

            coll_Btn.Add(collections_ScrollRect.content.GetChild(i).GetComponent<Button>());
            clickButton.onClick.AddListener(() =>
            {
                PressInfo(collectionsBtn_Obj);
            });
        }

    }

    /// <summary>
    /// 菜谱初始化
    /// </summary>
    void GetMenuDic()
    {
        // First gathers each button's child widgets into lists that share the button's index, then
        // fills them from m_Food_Dic.
        for (int i = 0; i < coll_Btn.Count; i++)
        {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());

            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());

            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));

            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());

            btn_Class_Txt.Add(coll_Btn[i].transform.Find("ClassText").GetComponent<Text>());

            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());

            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
        }

        // Food ids are read as the contiguous range starting at 10000, leaving out the last four
        // entries by count. For example, 24 foods give ids 10000–10019 and fill 20 buttons. The
        // grid needs at least that many children.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; i++)
        {
            sprite_Icon_List.Add(GlobalData.Instance.m_Food_Dic[i].food_Spr_Normal);
            title_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].name_CN);
            intro_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].description_CN);
            class_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].ko_food.name);
            // title_ID 0 is shown as "通用"; any other value is looked up in m_Title_Dic for the
            // theme name.
            if (GlobalData.Instance.m_Food_Dic[i].title_ID == 0)
            {
                theme_Str_List.Add("通用");
            }
            else
            {
                theme_Str_List.Add(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Food_Dic[i].title_ID].name);
            }
            status_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].unlock.ToString());
            goldRequired_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].money_buy.ToString());
            pointRequired_Str_List.Add(GlobalData.Instance.m_Food_Dic[i].money_integral.ToString());
            id_Str_List.Add(i.ToString());

            // Unlocked foods get their Rare badge here from food_Level 1–3, before Start runs its
            // pass.
            if (GlobalData.Instance.m_Food_Dic[i].unlock)
            {
                if (GlobalData.Instance.m_Food_Dic[i].food_Level == 1)
                {
                    coll_Btn[i - 10000].transform.Find("Rare1").gameObject.SetActive(true);
                }
                else if (GlobalData.Instance.m_Food_Dic[i].food_Level == 2)
                {
                    coll_Btn[i - 10000].transform.Find("Rare2").gameObject.SetActive(true);
                }
                else if (GlobalData.Instance.m_Food_Dic[i].food_Level == 3)
                {
                    coll_Btn[i - 10000].transform.Find("Rare3").gameObject.SetActive(true);
                }
            }
        }

        // Bounded by the number of foods read, so extra grid children stay untouched.
        for (int i = 0; i < sprite_Icon_List.Count; i++)
        {
            btn_Img[i].sprite = sprite_Icon_List[i];
            btn_Img[i].color = lock_Color;
            btn_Img[i].preserveAspect = true;

            btn_Intro_Txt[i].text = string.Format("{0}\n\n分类：{1}\n主题：{2}", intro_Str_List[i],
                class_Str_List[i], theme_Str_List[i]);

            // The tag becomes "True" or "False" from the unlock flag, and the name becomes the
            // food id that later handlers parse.
            coll_Btn[i].tag = status_Str_List[i];
            btnGoldRequired_Txt_List[i].text = goldRequired_Str_List[i];
            btnPointRequired_Txt_List[i].text = pointRequired_Str_List[i];
            coll_Btn[i].name = id_Str_List[i];
        }
    }

    /// <summary>
    /// 主题初始化
    /// </summary>
    void GetThemeDic()
    {
        // Titles use ids from 100 upward, one per grid button in child order.
        for (int i = 0; i < coll_Btn.Count; i++)
        {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));

            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());
            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
        }

        // For example, 6 titles fill buttons 0–5 with ids 100–105.
        for (int i = 100; i < GlobalData.Instance.m_Title_Dic.Count + 100; i++)
        {
            btn_Txt[i - 100].text = GlobalData.Instance.m_Title_Dic[i].name;
            btn_Img[i - 100].color = lock_Color;
            btn_Img[i - 100].sprite = GlobalData.Instance.m_Title_Spr_Dic[i].icon;

            btn_Intro_Txt[i - 100].text = GlobalData.Instance.m_Title_Dic[i].description;
            btnGoldRequired_Txt_List[i - 100].text = GlobalData.Instance.m_Title_Dic[i].buy_gold.ToString();
            btnPointRequired_Txt_List[i - 100].text = GlobalData.Instance.m_Title_Dic[i].lock_integral.ToString();

            // As with foods, the tag mirrors the unlock flag and the name stores the id.
            coll_Btn[i - 100].tag = GlobalData.Instance.m_Title_Dic[i].unlock.ToString();
            coll_Btn[i - 100].name = i.ToString();
        }
    }

    /// <summary>
    /// 对手初始化
    /// </summary>
    void GetRivalDic()
    {
        // Rivals use ids from 5000 upward; icons come from m_FightSpr_Dic.
        for (int i = 0; i < coll_Btn.Count; i++)
        {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("BtnImage").GetComponent<Image>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());
            btnPointRequired_Txt_List.Add(coll_Btn[i].transform.Find("PointText").GetComponent<Text>());
            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
        }

        for (int i = 5000; i < GlobalData.Instance.m_AI_Dic.Count + 5000; i++)
        {
            btn_Txt[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].name_CN;
            btn_Img[i - 5000].sprite = GlobalData.Instance.m_FightSpr_Dic[i].icon;
            btn_Img[i - 5000].color = lock_Color;
            btn_Img[i - 5000].preserveAspect = true;

            // The unlock frame is shown only on unlocked rivals.
            if (GlobalData.Instance.m_AI_Dic[i].unlock)
            {
                btnUnlockImg[i - 5000].gameObject.SetActive(true);
            }
            else
            {
                btnUnlockImg[i - 5000].gameObject.SetActive(false);
            }
            btn_Intro_Txt[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].description_CN;

            // Point requirements show the points needed. Food requirements show "x" plus the
            // count, for example "x10", and put the food's sprite in the entry's Image child.
            if (GlobalData.Instance.m_AI_Dic[i].unlockFoodId == 0)
            {
                btnPointRequired_Txt_List[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].integral.ToString();
            }
            else
            {
                btnPointRequired_Txt_List[i - 5000].text = string.Format("x{0}", GlobalData.Instance.m_AI_Dic[i].unlockFoodNum);
                coll_Btn[i - 5000].transform.Find("Image").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[GlobalData.Instance.m_AI_Dic[i].unlockFoodId].food_Spr_Normal;
            }


            // The gold price shown later in the unlock popup comes from unlockGold.
            btnGoldRequired_Txt_List[i - 5000].text = GlobalData.Instance.m_AI_Dic[i].unlockGold.ToString();

            coll_Btn[i - 5000].tag = GlobalData.Instance.m_AI_Dic[i].unlock.ToString();
            coll_Btn[i - 5000].name = i.ToString();
        }
    }

    /// <summary>
    /// 筷子初始化
    /// </summary>
    void GetChopsticksDic()
    {
        // Chopsticks use ids from 1000 upward, with BtnImage nested under "Image". No PointText is
        // collected.
        for (int i = 0; i < coll_Btn.Count; i++)
        {
            btn_Txt.Add(coll_Btn[i].transform.Find("Text").GetComponent<Text>());
            btn_Img.Add(coll_Btn[i].transform.Find("Image").Find("BtnImage").GetComponent<Image>());
            btn_Intro_Txt.Add(coll_Btn[i].transform.Find("IntroText").GetComponent<Text>());
            btnUnlockImg.Add(coll_Btn[i].transform.Find("UnlockFrameImage"));
            btnGoldRequired_Txt_List.Add(coll_Btn[i].transform.Find("GoldText").GetComponent<Text>());
        }

        for (int i = 1000; i < GlobalData.Instance.m_Chop_Dic.Count + 1000; i++)
        {
            btn_Txt[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].name_CN;

            // The icon is assigned only when the m_ChopSpr_Dic entry has one; otherwise the button
            // keeps the sprite it already has.
            if (GlobalData.Instance.m_ChopSpr_Dic[i].icon != null)
            {
                btn_Img[i - 1000].sprite = GlobalData.Instance.m_Chop_Dic[i].spr.icon;
            }
            btn_Img[i - 1000].color = lock_Color;
            btn_Intro_Txt[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].description_CN;

            if (GlobalData.Instance.m_Chop_Dic[i].unlock)
            {
                btnUnlockImg[i - 1000].gameObject.SetActive(true);
            }
            else
            {
                btnUnlockImg[i - 1000].gameObject.SetActive(false);
            }

            // GoldText gets buy_gold, which PressInfo later parses as the price.
            btnGoldRequired_Txt_List[i - 1000].text = GlobalData.Instance.m_Chop_Dic[i].buy_gold.ToString();
            coll_Btn[i - 1000].tag = GlobalData.Instance.m_Chop_Dic[i].unlock.ToString();
            coll_Btn[i - 1000].name = i.ToString();
        }
    }

    /// <summary> 重置菜单页到顶部 </summary>
    public void ResetMenus()
    {
        // Puts the grid back at the scroll position captured in Awake.
        collections_ScrollRect.verticalNormalizedPosition = defaultPos;
    }

    /// <summary> 获取饱食度等级 </summary>
    string GetStatus(string key, int value)
    {
        // Maps a raw stat to a band by key. "degree": 5 or less "低", above 8 "高", 6–8 "中". "cook":
        // 5 or less "快", above 6 "慢", 6 "中". "cookbad": below 30 "低", 40 or more "高", 30–39 "中".
        // Any other key returns null.
        string str = null;
        if (key == "degree")
        {
            if (value <= 5)
            {
                str = "低";
            }
            else if (value > 8)
            {
                str = "高";
            }
            else
            {
                str = "中";
            }

        }
        else if (key == "cook")
        {
            if (value <= 5)
            {
                str = "快";
            }
            else if (value > 6)
            {
                str = "慢";
            }
            else
            {
                str = "中";
            }
        }
        else if (key == "cookbad")
        {
            if (value < 30)
            {
                str = "低";
            }
            else if (value >= 40)
            {
                str = "高";
            }
            else
            {
                str = "中";
            }
        }

        return str;
    }
    /// <summary>
    /// 获取当前等级的升级经验值
    /// </summary>
    float GetCurLevelupExp(int curLevel, int avatarId)
    {
        // Returns the experience needed to leave levels 1–8 (level 3 reads level_ThreeExp). Any
        // other level returns 0, and that 0 is then used as the divisor for the bar.
        float curLevelupExp = 0;
        switch (curLevel)
        {
            case 1:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_OneExp;
                break;
            case 2:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_TwoExp;
                break;
            case 3:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_ThreeExp;
                break;
            case 4:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_FourExp;
                break;
            case 5:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_FiveExp;
                break;
            case 6:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_SixExp;
                break;
            case 7:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_SevenExp;
                break;
            case 8:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[avatarId].level_EightExp;
                break;
        }

        return curLevelupExp;
    }

    float GetCurFoodLevelupExp(int curLevel, int foodId)
    {
        // Food levels start at 0, so the threshold is the one for the next level: level 0 returns
        // level_OneExp and level 2 returns level_ThreeExp. Any other level returns 0.
        float curLevelupExp = 0;
        switch (curLevel)
        {
            case 0:
                curLevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_OneExp;
                break;
            case 1:
                curLevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_TwoExp;
                break;
            case 2:
                curLevelupExp = GlobalData.Instance.m_Food_Dic[foodId].level_ThreeExp;
                break;
        }

        return curLevelupExp;
    }

    /// <summary>
    /// 广告解锁砸格雷
    /// </summary>
    public void Unlock_5011()
    {
        // Follows the Rival gold unlock in PressUnlockConfirm without charging gold. It relies on
        // currentPress and the temp_* fields that PressInfo set for rival 5011.
        temp_Img.color = unlock_Color;
        tempBtnUnlockImg.gameObject.SetActive(true);
        tempTitle_Txt.text = GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN;

        GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].unlock = true;
        // Saves right after setting the flag; PlayerGold is not touched.
        GlobalData.Instance.SaveplayerInfo();

        introUnlock.gameObject.SetActive(false);
        introBackground.Find("Use").gameObject.SetActive(true);
        
        // Clears both the ad icon and the New badge on the grid entry.
        currentPress.transform.Find("AdsIcon").gameObject.SetActive(false);
        currentPress.transform.Find("New").gameObject.SetActive(false);

        title_Txt.text = tempTitle_Txt.text;
        intro_Txt.text = tempIntro_Txt.text;

        themeUnlockText.gameObject.SetActive(false);
        themePointText.gameObject.SetActive(false);
        themePointImg.gameObject.SetActive(false);
        themeIntroText.gameObject.SetActive(true);

        // Same celebration window as a purchase, with the rival's fight icon.
        UnlockWindow(GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].fightSpr.icon);


        #region 判断最低多少分  多少分一下都是中

        // Same dodge-rate and appetite/speed bands as the purchase path, written into the detail
        // popup.
        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp > 50)
        {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
           GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
           GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
           GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
           GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
           "高");
        }
        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].missSp < 35)
        {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
          "低");
        }
        else
        {
            intro_Status.text = string.Format("{0}：饱食度额外+{1}\n{2}：饱食度额外+{3}\n黑暗食材躲避率：{4}",
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kingof.name,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].kindCreate,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].taset.name,
          GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].tasteCreate,
          "中");
        }
        #endregion

        #region 判断最低多少分  多少分一下都是中
        if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree <= 100)
        {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "低");
            }
            else
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "小", "中");
            }
        }
        else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].Feed_degree > 160)
        {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "低");
            }
            else
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "大", "中");
            }
        }
        else
        {
            if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed > 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "高");
            }
            else if (GlobalData.Instance.m_AI_Dic[int.Parse(currentPress.name)].moveSpeed < 1)
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "低");
            }
            else
            {
                class_Txt.text = string.Format("食量：{0}\n速度：{1}", "中", "中");
            }
        }
        #endregion

        // The "True" tag lets Start and PressInfo treat the rival as unlocked from now on.
        currentPress.tag = "True";

        // Closes the unlock popup if it is open; the ad popup is closed by its own buttons.
        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }

    /// <summary>
    /// 广告解锁筷子乌拉boom
    /// </summary>
    public void Unlock_1004()
    {
        // Follows the Chopsticks gold unlock in PressUnlockConfirm without charging gold, for the
        // entry PressInfo stored.
        temp_Img.color = unlock_Color;
        temp_Img.rectTransform.sizeDelta = new Vector2(143f, 143f);
        tempBtnUnlockImg.gameObject.SetActive(true);
        // The frame's parent is the grid button itself, so this hides that button's ad icon.
        tempBtnUnlockImg.parent.Find("AdsIcon").gameObject.SetActive(false);
        tempTitle_Txt.text = GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN;

        GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].unlock = true;

        GlobalData.Instance.SaveplayerInfo();

        introUnlock.gameObject.SetActive(false);
        introBackground.Find("Use").gameObject.SetActive(true);

        title_Txt.text = tempTitle_Txt.text;
        intro_Txt.text = tempIntro_Txt.text;

        introBackground.Find("UnlockText").gameObject.SetActive(false);
        introBackground.Find("PointText").gameObject.SetActive(false);
        introBackground.Find("Image").gameObject.SetActive(false);

        // Stats are written as in PressInfo, with fightBonus shown as a percentage (0.15 becomes
        // 15).
        class_Txt.text = string.Format("打飞概率：+{0}%\n对决加成：+{1}%\n胜利金币：+{2}",
             GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].beat, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].fightBonus * 100
             , GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].gold);

        UnlockWindow(GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].name_CN, GlobalData.Instance.m_Chop_Dic[int.Parse(currentPress.name)].spr.icon);

        // Marks the grid entry unlocked for later PressInfo and Start runs.
        currentPress.tag = "True";

        // Requests the unlock popup's close; Update only acts on it while that popup is active.
        unlockTweenCtrl = UnlockTweenCtrl.endTween;
    }
}
