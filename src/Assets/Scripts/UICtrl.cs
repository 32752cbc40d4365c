/*
 * Runs the game's overlay UI. Awake looks up child and sibling UI objects by path once, and Update
 * then drives small state machines every frame: the penalty dice roll, the gold and point count-up
 * on the single-player result screen, and the open and close animations of the settings and rank
 * panels. Public methods wired to buttons pause, resume and restart the single-player and
 * two-player games. Others show game-over screens, apply food and avatar experience to GlobalData
 * and save it, route ad requests to MainStart, and build the two leaderboards. Most closing panels
 * are handled in two steps: a method sets an "end" tween state, and Update deactivates the panel
 * once its animator has scaled it to zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Sits under a canvas whose parent also holds objects named Start, Single, Game and Guide. Awake
/// resolves these by name, so renaming or moving them in the hierarchy makes the lookups fail at
/// startup.
/// </summary>
public class UICtrl : MonoBehaviour {

	#region     ---UI控件---
	/// <summary>
	/// Ten small digit sprites loaded in Awake so that the list index equals the digit, 0 to 9. The
	/// gold, point and single-player streak displays index it with a single digit, and the avatar
	/// level badge indexes it with the level itself, so levels must stay within 0 to 9.
	/// </summary>
	[HideInInspector]
	public List<Sprite> number_Spr = new List<Sprite>();
    /// <summary>
    /// Larger digit set with the same index-equals-digit layout, used only for the red and blue win
    /// counts on the two-player game-over screen.
    /// </summary>
    [HideInInspector]
    public List<Sprite> numberBig_Spr = new List<Sprite>();
    [HideInInspector]
    public Sprite singleWinBackground = null;
    [HideInInspector]
    public Sprite singleLoseBackground = null;
    [HideInInspector]
    public Sprite redWonBackground = null;
    [HideInInspector]
    public Sprite blueWonBackground = null;

    private Transform editName = null;
    private InputField editNameField = null;
    private Animator editName_Ani = null;

    private CanvasScaler canvasScaler = null;
    private GameObject rankMember = null;

    private Transform gameover               = null;
    private Image     gameoverBackgound      = null;
    private Transform redCount               = null;
    private Transform blueCount              = null;
    private Transform redVicNum0             = null;
    private Transform redVicNum1             = null;
    private Transform blueVicNum0            = null;
    private Transform blueVicNum1            = null;

    private Transform dice                   = null;
    private Text      diceResult             = null;
    private InputField diceInput             = null;
    /// <summary>
    /// Penalty text picked by the dice or typed by the player. Null means no penalty was chosen,
    /// and ShowGameOver then shows its fixed fallback text instead.
    /// </summary>
    private string    diceStr                = null;
    /// <summary>
    /// Length in seconds of one dice roll, measured against diceTimer, which Update adds
    /// Time.deltaTime to while the roll runs.
    /// </summary>
    private float     diceTime               = 1.5f;
    private float     diceTimer              = 0f;
    private Transform diceInterface          = null;

	private Transform singleGameOver         = null;
	private Image     singleGameOverBackground = null;
	[HideInInspector]
	public Transform  singlePanel            = null;
	private Transform gold                   = null;
	private Transform point                  = null;
	private Transform victoryNum             = null;

    private Transform singleWinBack          = null;
    private Transform singleLoseBack         = null;
    private Transform singleRestart          = null;
    private Transform singleRestart_Ads      = null;
    private Transform singleContinue         = null;
    private Transform singleViewAds          = null;

    private Transform viewAds                = null;
    private Button    tripleBtn              = null;
    [HideInInspector]
    public Transform  viewAdsResult          = null;
    [HideInInspector]
    public  Text      viewAdsResult_Txt      = null;
    [HideInInspector]
    public  Text      viewAds_Txt            = null;

    private Image  avatar                    = null;
    private Text   expText_Avatar            = null;
    private Text   expText_Plus              = null;
    private Slider expSli_Avatar             = null;
    private Image  avatarLevel               = null;
    private ScrollRect expScroll             = null;

	/// <summary>
	/// Centre point for the gold and point digit images. ShowGoldNumber and ShowPointNumber place
	/// the digits at offsets of 15, 30 or 45 units to either side of it.
	/// </summary>
	private Vector3 defaultPos               = Vector3.zero;
	private Transform goldNumber0            = null;
	private Transform goldNumber1            = null;
	private Transform goldNumber2            = null;
	private Transform goldNumber3            = null;
	
	private Transform pointNumber0           = null;
	private Transform pointNumber1           = null;
	private Transform pointNumber2           = null;
	private Transform pointNumber3           = null;

	private Transform victoryNumber0         = null;
	private Transform victoryNumber1         = null;
	/// <summary>
	/// curGoldNum is the target value shown on the result screen, and baseGoldNum is the float that
	/// Update moves toward it during the count-up. The point pair below works the same way.
	/// </summary>
	private int curGoldNum                   = 0;
	private float baseGoldNum                = 0;
	private int curPointNum                  = 0;
	private float basePointNum               = 0;
    /// <summary>
    /// Maps a food id to the extra count TripleFood added for it. It is cleared and refilled on
    /// each call, in the same order as the eatNum passed in.
    /// </summary>
    private Dictionary<int, int> tripleEatNum= new Dictionary<int, int>();

    [HideInInspector]
    public bool isAdsSuccess                 = false;
    [HideInInspector]
    public bool isSingleAds                  = false;
    [HideInInspector]
    public int adsCount                      = 0;
    [HideInInspector]
    public bool isOpenTripleAds              = false;

    /// <summary>
    /// singleM and m_SingleMgr both point to the SingleMgr on the sibling object named Single. One
    /// is set in Start and the other in Awake, and the methods below use them interchangeably.
    /// </summary>
    private SingleMgr  singleM               = null;
    private Transform pauseBackground        = null;
    private Transform pause                  = null;
    private Transform single                 = null;
    private SingleMgr  m_SingleMgr           = null;

    private Transform doublePauseBackground  = null;
    private Transform doublePause            = null;
    private Transform doubleGame             = null;
    private LayOutCtrl m_DoubleMgr           = null;
    
    private Animator  mainSettings_Anima     = null;
    private Animator  staff_Anima            = null;
    private Animator  edit_Anima             = null;
    private Transform settings               = null;
    private Transform mainSettings           = null;
    private Transform edit                   = null;
    private InputField editField0            = null;
    private InputField editField1            = null;
    private InputField editField2            = null;
    private InputField editField3            = null;
    private InputField editField4            = null;
    private InputField editField5            = null;
    private Transform editSave               = null;
    private Sprite    save                   = null;
    private Sprite    saved                  = null;
    private Transform settingPanel           = null;

    private Transform rank                   = null;
    private Transform rankBackground         = null;
    private Animator  rankBackground_Anima   = null;
    private Text      rankUserName           = null;
    private Transform changeName             = null;
    private Transform changeNameBtn          = null;
    private InputField saveName              = null;
    private Text      curData                = null;
    private Transform pointRank              = null;
    private Transform winRank                = null;
    private List<Transform> pointList        = new List<Transform>();
    private List<Transform> winList          = new List<Transform>();
    private ScrollRect pointRank_Scroll      = null;
    private ScrollRect winRank_Scroll        = null;
    /// <summary>
    /// Working counters filled by GetCurPoint. curPoint holds the resulting ranking score that
    /// ShowPointRank compares with the leaderboard.
    /// </summary>
    private int unlockFoodCount              = 0;
    private int level_Two_FoodCount          = 0;
    private int level_Three_FoodCount        = 0;
    private int unlockAvatarCount            = 0;
    private int level_Three_AvatarCount      = 0;
    private int level_Five_AvatarCount       = 0;
    private int curPoint                     = 0;

    private Transform staff                  = null;
    private Transform guide                  = null;

    private Sprite    musicOn                = null;
    private Sprite    musicOff               = null;
    private Transform music                  = null;

    private Sprite    seOn                   = null;
    private Sprite    seOff                  = null;
    private Transform se                     = null;

	/// <summary>
	/// Digit values split out by ShowGoldNumber, ones through thousands. Each one indexes
	/// number_Spr.
	/// </summary>
	private int gold_Score1                  = 0;
	private int gold_Score10                 = 0;
	private int gold_Score100                = 0;
	private int gold_Score1000               = 0;

	private int point_Score1                 = 0;
	private int point_Score10                = 0;
	private int point_Score100               = 0;
	private int point_Score1000              = 0;

	/// <summary>
	/// Base position for the streak and two-player win digits, 10 units above the parent origin.
	/// Two-digit values are placed 15 units to each side of it.
	/// </summary>
	private Vector3 victoryDefaultPos        = new Vector3(0f,10f,0f);
	private int victory_Score1               = 0;
	private int victory_Score10              = 0;

	/// <summary>
	/// Gold and point counters each have two states. In stop, Update redraws the target value every
	/// frame. In start, Update counts the shown value up toward the target.
	/// </summary>
	public enum GoldNumScroll {
		stop,
		start
	}
	public enum PointNumScroll {
		stop,
		start
	}
    /// <summary>
    /// State of the settings dialogs that Update acts on while Settings is active. A start state
    /// fires the dialog animator's Open trigger. An end state fires Close and, once the dialog's
    /// scale reaches zero, deactivates it and returns to idle.
    /// </summary>
    private enum SettingTween {
        startSettingTween,
        endSettingTween,
        startStaffTween,
        endStaffTween,
        startEditTween,
        endEditTween,
        startNameTween,
        endNameTween,
        idle
    }

    private enum RankTween {
        startRankTween,
        endRankTween,
        idle
    }

    /// <summary>
    /// Dice roll phases. In start, the random placeholder is cycled for diceTime. In over, the
    /// result is fixed once and the button is re-enabled. In idle, nothing happens.
    /// </summary>
    private enum DiceCtrl {
        start,
        over,
        idle
    }

    private DiceCtrl       diceCtrl;
    private GoldNumScroll  goldNumScrollCtrl;
    private PointNumScroll pointNumScrollCtrl;
    private SettingTween   settingTween;
    private RankTween      rankTween;

	private Transform parent_Unlock          = null;
    /// <summary>
    /// Scratch maps for the leaderboards. The first of each pair holds rank entry key to score plus
    /// the player under key 0. The second receives the same pairs sorted from high to low.
    /// </summary>
    private Dictionary<int, int> point_Dic   = new Dictionary<int, int>();
    private Dictionary<int, int> win_Dic     = new Dictionary<int, int>();
    private Dictionary<int, int> pointSort_Dic= new Dictionary<int, int>();
    private Dictionary<int, int> winSort_Dic = new Dictionary<int, int>();

	#endregion
    LayOutCtrl layoutCtrl                  = null;
    private AudioMgr m_AudioMgr              = null;
    private MainStart mstart =null;
    #region     ---成员函数---
    Transform inputName    = null;
    InputField saveName_FirstLog     = null;
    /// <summary>
    /// Resolves every UI reference by child path, loads sprites and the rank row prefab from
    /// Resources, and copies the stored music and sound-effect settings into AudioMgr. The Music
    /// and SoundEffects lookups must happen before the stored settings are applied to their images.
    /// </summary>
    void Awake() {
        canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        mstart = transform.parent.Find("Start").GetComponent<MainStart>();
        guide        = transform.parent.Find("Guide");
        gameover     = transform.Find("Gameover");
        gameoverBackgound = gameover.Find("Image").GetComponent<Image>();
        redCount     = gameover.Find("RedCount");
        blueCount    = gameover.Find("BlueCount");
        redVicNum0   = redCount.Find("Image0");
        redVicNum1   = redCount.Find("Image1");
        blueVicNum0  = blueCount.Find("Image0");
        blueVicNum1  = blueCount.Find("Image1");

        diceResult   = gameover.Find("DiceText").GetComponent<Text>();
        diceInterface        = transform.Find("Dice");
        dice         = diceInterface.Find("Dice");
        diceInput    = diceInterface.Find("DiceInput").GetComponent<InputField>();

        single       = transform.parent.Find("Single");
        m_SingleMgr      = single.GetComponent<SingleMgr>();

		m_AudioMgr   = transform.parent.GetComponent<AudioMgr>();

        doubleGame   = transform.parent.Find("Game");
        m_DoubleMgr = doubleGame.GetComponent<LayOutCtrl>();

        singleGameOver       = transform.Find("SingleGameover");
        singleGameOverBackground     = singleGameOver.Find("Image").GetComponent<Image>();
        gold                 = singleGameOver.Find("GoldNum");
        goldNumber0          = gold.Find("Image0");
        goldNumber1          = gold.Find("Image1");
        goldNumber2          = gold.Find("Image2");
        goldNumber3          = gold.Find("Image3");

        point                = singleGameOver.Find("PointNum");
        pointNumber0         = point.Find("Image0");
        pointNumber1         = point.Find("Image1");
        pointNumber2         = point.Find("Image2");
        pointNumber3         = point.Find("Image3");

        victoryNum           = singleGameOver.Find("VictoryNum");
        victoryNumber0       = victoryNum.Find("Image0");
        victoryNumber1       = victoryNum.Find("Image1");

        singlePanel          = singleGameOver.Find("Panel");
        singleWinBack        = singleGameOver.Find("WinBack");
        singleLoseBack       = singleGameOver.Find("LoseBack");
        singleContinue       = singleGameOver.Find("Continue");
        singleRestart        = singleGameOver.Find("Restart");
        singleRestart_Ads    = singleGameOver.Find("RestartAds");
        singleViewAds        = singleGameOver.Find("ViewAdsBtn");
        tripleBtn            = singleGameOver.Find("Image/Button").GetComponent<Button>();
        viewAds              = singleGameOver.Find("ViewAds");
        viewAds_Txt          = viewAds.Find("Background/AdsText").GetComponent<Text>();
        viewAdsResult        = viewAds.Find("AdsResult");
        viewAdsResult_Txt    = viewAdsResult.Find("AdsResultText").GetComponent<Text>();

        avatar               = singleGameOver.Find("AvatarBack").Find("Avatar").GetComponent<Image>();
        expSli_Avatar        = singleGameOver.Find("Exp").Find("Slider").GetComponent<Slider>();
        avatarLevel          = singleGameOver.Find("Exp").Find("LevelNum").GetComponent<Image>();
        expText_Avatar       = singleGameOver.Find("Exp").Find("ExpNum").GetComponent<Text>();
        expText_Plus         = singleGameOver.Find("Exp").Find("PlusNum").GetComponent<Text>();
        expScroll            = singleGameOver.Find("MainScroll").GetComponent<ScrollRect>();

        pauseBackground              = transform.Find("PauseInterface");
        pause                = transform.Find("Pause");
        doublePauseBackground        = transform.Find("2PPauseInterface");
        doublePause          = transform.Find("2PPause");

        settings             = transform.Find("Settings");
        settingPanel         = settings.Find("Panel");
        staff                = settings.Find("Staff");
        staff_Anima          = staff.GetComponent<Animator>();
        mainSettings         = settings.Find("Background");
        mainSettings_Anima   = mainSettings.GetComponent<Animator>();
        music                = mainSettings.Find("Music");
        se                   = mainSettings.Find("SoundEffects");

        edit                 = settings.Find("Edit");
        edit_Anima           = edit.GetComponent<Animator>();
        editField0           = edit.Find("500").GetComponent<InputField>();
        editField1           = edit.Find("501").GetComponent<InputField>();
        editField2           = edit.Find("502").GetComponent<InputField>();
        editField3           = edit.Find("503").GetComponent<InputField>();
        editField4           = edit.Find("504").GetComponent<InputField>();
        editField5           = edit.Find("505").GetComponent<InputField>();
        editSave             = edit.Find("Save");
        save                 = Resources.Load("Textures/UI/Settings/Save", typeof(Sprite)) as Sprite;
        saved                = Resources.Load("Textures/UI/Settings/Saved", typeof(Sprite)) as Sprite;

        editName             = settings.Find("EditName");
        editNameField        = editName.Find("InputName").GetComponent<InputField>();
        editName_Ani         = editName.GetComponent<Animator>();

        rank                 = transform.Find("Rank");
        rankBackground       = rank.Find("Background");
        rankBackground_Anima = rankBackground.GetComponent<Animator>();
        changeName           = rankBackground.Find("ChangeName");
        rankUserName         = changeName.Find("UserName").GetComponent<Text>();
        saveName             = changeName.Find("InputName").GetComponent<InputField>();
        changeNameBtn        = changeName.Find("Save");
        curData              = changeName.Find("CurData").GetComponent<Text>();
        pointRank            = rankBackground.Find("Point");
        winRank              = rankBackground.Find("Win");
        pointRank_Scroll     = rankBackground.Find("PointScroll").GetComponent<ScrollRect>();
        winRank_Scroll       = rankBackground.Find("WinScroll").GetComponent<ScrollRect>();

        inputName            = transform.Find("InputName");
        saveName_FirstLog    = inputName.Find("Input").Find("NameInput").GetComponent<InputField>();
        parent_Unlock        = this.transform.Find("UnlockTrans");

        // Loads img_0 to img_9 in order, so the sprite for digit d ends up at index d in both
        // digit lists.
        for (int index = 0; index < 10; index++) {
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + index, typeof(Sprite)) as Sprite);
            numberBig_Spr.Add(Resources.Load("Textures/UI/NumberB/img_" + index, typeof(Sprite)) as Sprite);
        }

        singleWinBackground  = Resources.Load("Textures/UI/Single/Win/img_shengli_tanchaung", typeof(Sprite)) as Sprite;
        singleLoseBackground = Resources.Load("Textures/UI/Single/Lose/img_shibai_tanchaung", typeof(Sprite)) as Sprite;
        redWonBackground     = Resources.Load("Textures/UI/2P/img_win_hong", typeof(Sprite)) as Sprite;
        blueWonBackground    = Resources.Load("Textures/UI/2P/img_win_lan", typeof(Sprite)) as Sprite;

        musicOn              = Resources.Load("Textures/UI/Settings/btn_yinyue0", typeof(Sprite)) as Sprite;
        musicOff             = Resources.Load("Textures/UI/Settings/btn_yinyue1", typeof(Sprite)) as Sprite;

        seOn                 = Resources.Load("Textures/UI/Settings/btn_yinxiao0", typeof(Sprite)) as Sprite;
        seOff                = Resources.Load("Textures/UI/Settings/btn_yinxiao1", typeof(Sprite)) as Sprite;

        rankMember           = Resources.Load("Prefeb/RankMember") as GameObject;

        // A stored value of 1 means on. Any other value shows the off sprite and sets AudioMgr to
        // 0, so the button image and the audio state always start out matching.
        if (GlobalData.Instance.m_Music == 1) {

            music.GetComponent<Image>().sprite = musicOn;
            m_AudioMgr.m_Music                 = 1;
        }
        else {
            music.GetComponent<Image>().sprite = musicOff;
            m_AudioMgr.m_Music                 = 0;
        }

        if (GlobalData.Instance.m_Loud == 1) {
            se.GetComponent<Image>().sprite = seOn;
            m_AudioMgr.m_Loud               = 1;
        }
        else {
            se.GetComponent<Image>().sprite = seOff;
            m_AudioMgr.m_Loud               = 0;
        }

        // Starts with both counters in stop, the dice idle and the rank panel idle. settingTween
        // is set later in Start, so the first time Settings becomes active its Open animation
        // plays.
        goldNumScrollCtrl             = GoldNumScroll.stop;
		pointNumScrollCtrl            = PointNumScroll.stop;
        diceCtrl                      = DiceCtrl.idle;
        rankTween                     = RankTween.idle;
        diceStr                       = null;
    }

	// Use this for initialization
	void Start () {
		// Resolves the same Single and Game components that Awake already found, under separate
		// fields. These are the ones used by the pause, continue and ad-return paths.
		singleM = transform.parent.Find("Single").GetComponent<SingleMgr>();
        layoutCtrl = transform.parent.Find("Game").GetComponent<LayOutCtrl>();
        settingTween = SettingTween.startSettingTween;
	}

	/// <summary>
	/// Runs once per frame whether or not the panels are visible. Each state machine below reads
	/// only its own enum, so several can run in the same frame.
	/// </summary>
	void Update () {
        // Keeps only the newest child of UnlockTrans visible on every frame.
        UnlockTrans();

        #region    ---Dice---

        switch (diceCtrl) {
            case DiceCtrl.start:
                // During the roll, each frame adds the frame time and calls InvokeRepeating so
                // SelectReward shows a random description every 0.1 s. When the timer passes
                // diceTime, it resets to 0 and CancelInvoke stops every pending invoke on this
                // component.
                if (diceTimer < diceTime) {
                    diceTimer += Time.deltaTime;
                    InvokeRepeating("SelectReward", 0f, 0.1f);
                }
                else {
                    diceTimer = 0f;
                    CancelInvoke();
                    diceCtrl = DiceCtrl.over;
                }
                break;
            case DiceCtrl.over:
                // Random.Range with ints excludes its upper bound. With 6 rewards it picks a key
                // from 500 to 505, so the reward keys must run without gaps from 500 upward. The
                // chosen text also becomes diceStr, so it shows on the game-over screen.
                diceInput.text                         = GlobalData.Instance.m_Reward_Dic[UnityEngine.Random.Range(500, GlobalData.Instance.m_Reward_Dic.Count + 500)].description;
                diceStr                                = diceInput.text;
                dice.GetComponent<Button>().enabled    = true;
                dice.GetComponent<Image>().color       = new Color(1, 1, 1, 1);
                diceCtrl                               = DiceCtrl.idle;
                break;
            case DiceCtrl.idle:
                break;
        }

        #endregion

        #region    ---GoldMove&Show

        // In stop, the target is redrawn every frame, so a value set directly stays on screen. In
        // start, below 100 the value climbs at 50 per second, so 40 takes 0.8 s. At 100 or more it
        // climbs by the target per second, so any large value takes about one second.
        switch (goldNumScrollCtrl) {
            case GoldNumScroll.stop:
                ShowGoldNumber(curGoldNum);
                break;
            case GoldNumScroll.start:
                if (baseGoldNum < curGoldNum) {
                    if (curGoldNum < 100) {
                        baseGoldNum = Mathf.MoveTowards(baseGoldNum, curGoldNum, 50f * Time.deltaTime);
                    }
                    else {
                        baseGoldNum = Mathf.MoveTowards(baseGoldNum, curGoldNum, curGoldNum * Time.deltaTime);
                    }
                    ShowGoldNumber((int)baseGoldNum);
                }
                else {
                    // Resetting the base to 0 makes the next result screen count up from zero
                    // again. Switching to stop then keeps the final target drawn.
                    baseGoldNum       = 0;
                    goldNumScrollCtrl = GoldNumScroll.stop;
                }
                break;
        }

        #endregion

        #region    ---PointMove&Show

        // Same count-up as gold, driven by basePointNum and curPointNum and drawn with
        // ShowPointNumber.
        switch (pointNumScrollCtrl) {
            case PointNumScroll.stop:
                ShowPointNumber(curPointNum);
                break;
            case PointNumScroll.start:
                if (basePointNum < curPointNum) {
                    if (curPointNum < 100) {
                        basePointNum = Mathf.MoveTowards(basePointNum, curPointNum, 50f * Time.deltaTime);
                    }
                    else {
                        basePointNum = Mathf.MoveTowards(basePointNum, curPointNum, curPointNum * Time.deltaTime);
                    }
                    ShowPointNumber((int)basePointNum);
                }
                else {
                    basePointNum       = 0;
                    pointNumScrollCtrl = PointNumScroll.stop;
                }
                break;
        }

        #endregion

        // The tween states only advance while the Settings object is active. A close request on a
        // hidden Settings waits until it is shown again.
        if (settings.gameObject.activeSelf) {
            switch (settingTween) {
                case SettingTween.startSettingTween:
                    mainSettings_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endSettingTween:
                    mainSettings_Anima.SetTrigger("Close");
                    // The close finishes only when the animation has brought the scale to exactly
                    // zero. The scale is put back to one before the object is deactivated, so the
                    // next Open does not start from zero.
                    if (mainSettings.localScale == Vector3.zero) {
                        mainSettings.localScale           = Vector3.one;
                        settings.gameObject.SetActive(false);
                        settingTween                      = SettingTween.idle;
                    }
                    break;
                case SettingTween.startStaffTween:
                    staff_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endStaffTween:
                    staff_Anima.SetTrigger("Close");
                    if (staff.localScale == Vector3.zero) {
                        staff.localScale                  = Vector3.one;
                        staff.gameObject.SetActive(false);
                        // Moves the shared dimming panel back to the bottom of Settings after a
                        // sub-dialog closes. Each open method raised it to sit just below its
                        // dialog.
                        settingPanel.SetAsFirstSibling();
                        settingTween                      = SettingTween.idle;
                    }
                    break;
                case SettingTween.startEditTween:
                    edit_Anima.SetTrigger("Open");
                    break;
                case SettingTween.endEditTween:
                    edit_Anima.SetTrigger("Close");
                    if (edit.localScale == Vector3.zero) {
                        edit.localScale                   = Vector3.one;
                        edit.gameObject.SetActive(false);
                        settingPanel.SetAsFirstSibling();
                        settingTween                      = SettingTween.idle;
                    }
                    break;
                case SettingTween.startNameTween:
                    editName_Ani.SetTrigger("Open");
                    break;
                case SettingTween.endNameTween:
                    editName_Ani.SetTrigger("Close");
                    if (editName.localScale == Vector3.zero) {
                        editName.localScale               = Vector3.one;
                        editName.gameObject.SetActive(false);
                        settingPanel.SetAsFirstSibling();
                        settingTween                      = SettingTween.idle;
                    }
                    break;
                case SettingTween.idle:
                    break;
            }
        }

        // Same two-step open and close for the rank panel. The Rank object is deactivated only
        // once its background has scaled to zero.
        if (rank.gameObject.activeSelf) {
            switch (rankTween) {
                case RankTween.startRankTween:
                    rankBackground_Anima.SetTrigger("Open");
                    break;
                case RankTween.endRankTween:
                    rankBackground_Anima.SetTrigger("Close");
                    if (rankBackground.localScale == Vector3.zero) {
                        rankBackground.localScale         = Vector3.one;
                        rank.gameObject.SetActive(false);
                        rankTween                         = RankTween.idle;
                    }
                    break;
                case RankTween.idle:
                    break;
            }
        }
	}
	#endregion
	
	#region     ---Gameover---
	/// <summary>
	/// Does nothing unless isGameover is true. Both winner branches draw the red and blue win
	/// counts with the large digits and differ only in background sprite. The penalty line shows
	/// diceStr or the fallback text, and moving the screen to last sibling draws it over everything
	/// else.
	/// </summary>
	public void ShowGameOver (bool isRedWon, int redWonNumber, int blueWonNumber,bool isGameover=false) {
        if (isGameover == true) {
            if (isRedWon == true) {
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Over);
                gameoverBackgound.sprite = redWonBackground;
                ShowVictoryNumber(redWonNumber, redVicNum0, redVicNum1, numberBig_Spr);
                ShowVictoryNumber(blueWonNumber, blueVicNum0, blueVicNum1, numberBig_Spr);
            }
            else {
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Over);
                gameoverBackgound.sprite = blueWonBackground;
                ShowVictoryNumber(redWonNumber, redVicNum0, redVicNum1, numberBig_Spr);
                ShowVictoryNumber(blueWonNumber, blueVicNum0, blueVicNum1, numberBig_Spr);
            }
            if (diceStr != null) {
                diceResult.text = diceStr;
            }
            else {
                diceResult.text = "未选择惩罚";
            }
            gameover.SetAsLastSibling();
        }
	}

    /// <summary>
    /// Greys out and disables the dice button and clears the input, then starts the roll. Update's
    /// over state restores the button colour and enables it again.
    /// </summary>
    public void PressDice() {
        dice.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
        dice.GetComponent<Button>().enabled = false;
        diceInput.text                      = null;
        diceCtrl                            = DiceCtrl.start;
    }

    /// <summary>
    /// Runs on a timer during a roll. It writes a random reward description into the placeholder,
    /// not the text, using the same key range as the final pick.
    /// </summary>
    void SelectReward() {
        diceInput.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[UnityEngine.Random.Range(500, GlobalData.Instance.m_Reward_Dic.Count + 500)].description;
    }

    /// <summary>
    /// Clears any earlier penalty so a new game does not carry it over, and shows the dice with an
    /// enabled, full-colour button and the prompt placeholder.
    /// </summary>
    public void ShowDice() {
        diceStr                                            = null;
        diceInput.text                                     = null;
        diceInterface.gameObject.SetActive(true);
        dice.GetComponent<Button>().enabled                = true;
        dice.GetComponent<Image>().color                   = new Color(1, 1, 1, 1);
        diceInput.placeholder.GetComponent<Text>().text    = "请输入惩罚";
    }

    public void CloseDice() {
        diceInterface.gameObject.SetActive(false);
    }


    /// <summary>
    /// Stores whatever the player typed as the penalty. An empty string is not null, so
    /// ShowGameOver would show it as empty rather than fall back.
    /// </summary>
    public void DiceEditOver() {
        diceStr = diceInput.text;
    }
	#endregion


	#region     ---SingleGameover---

	/// <summary>
	/// 单机胜与利游戏接口
	/// </summary>
	/// <param name="isWon">2P Won is true</param>
	public void ShowSingleGameOver(bool isWon, int goldNum, int pointNum, int victoryNum, Dictionary<int,int>eatNum) {
		// Stores the targets that Update draws or counts up to. They must be set before the
		// counter states are switched to start below.
		curGoldNum = goldNum;
		curPointNum = pointNum;

		m_AudioMgr.StopLoosenOneCurrentMusic();
		m_AudioMgr.StopLoosenTwoCurrentMusic();

        avatar.sprite = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].fightSpr.icon;

        #region expUI
        // Fills one scroll row for each eaten food in eatNum's order and hides the rest, so a list
        // with fewer rows than foods shows only the first rows. Food levels run from 0 to 3. Below
        // 3, the count is compared with the current level's threshold from GetCurFoodLevelupExp.
        for (int index = 0; index < expScroll.content.childCount; index++) {
            if (index < eatNum.Count) {
                Transform food = expScroll.content.GetChild(index);
                food.gameObject.SetActive(true);
                food.Find("BtnImage").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Spr_Normal;
                if (GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level < 3) {
                    // When the stored count reaches the threshold, the threshold is subtracted and
                    // the level goes up by one, at most once per call. Example: level 1, count 35,
                    // threshold 30 gives count 5 at level 2. Count and level are saved separately.
                    if (GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count >= GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key)) {
                        food.Find("PlusNum").GetComponent<Text>().text   = "+" + eatNum.ElementAt(index).Value;
                        GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count -= (int)GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key);
                        GlobalData.Instance.SaveFoodCount();
                        GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level++;
                        GlobalData.Instance.SaveFoodLevel();
                        // After levelling up, a food that is still below 3 shows count over its
                        // new threshold. At level 3 it shows the bare count and a full slider.
                        food.Find("ExpNum").GetComponent<Text>().text    = GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level < 3 ? string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count, GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key)) : GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count.ToString();
                        // The division is in float because the threshold is a float. Example: 5
                        // over 40 gives a slider value of 0.125.
                        food.Find("Slider").GetComponent<Slider>().value = GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level < 3 ? GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count / GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key) : 1f;
                    }
                    else {
                        food.Find("PlusNum").GetComponent<Text>().text   = "+" + eatNum.ElementAt(index).Value;
                        food.Find("ExpNum").GetComponent<Text>().text    = string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count, GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key));
                        GlobalData.Instance.SaveFoodCount();
                        food.Find("Slider").GetComponent<Slider>().value = GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count / GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Level, eatNum.ElementAt(index).Key);
                    }        
		        }
                else {
                    // A food already at level 3 has no further threshold, so its row shows the raw
                    // count and a full slider.
                    food.Find("PlusNum").GetComponent<Text>().text = "+" + eatNum.ElementAt(index).Value;
                    food.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}", GlobalData.Instance.m_Food_Dic[eatNum.ElementAt(index).Key].food_Count);
                    food.Find("Slider").GetComponent<Slider>().value = 1f;
                }
            }
            else {
                expScroll.content.GetChild(index).gameObject.SetActive(false);
            }
        }
        // Moves the list content to a fixed offset of minus half its height, so every result
        // screen opens at the same scroll position.
        expScroll.content.localPosition = new Vector3(0f, -expScroll.content.rect.height * 0.5f, 0f);
        #endregion

        if (isWon == true) {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Win);

            // singleCount counts every single-player result. single_FirstFive records 1 or 0 only
            // for the first five. single_Result is a window of the last three: with [1,0,1], a win
            // removes the first entry and gives [0,1,1].
            GlobalData.Instance.singleCount++;
            if (GlobalData.Instance.singleCount <= 5) {
                GlobalData.Instance.single_FirstFive.Add (1);
            }
            if (GlobalData.Instance.single_Result.Count < 3) {
                GlobalData.Instance.single_Result.Add(1);
            }
            else if (GlobalData.Instance.single_Result.Count == 3) {
                GlobalData.Instance.single_Result.RemoveAt(0);
                GlobalData.Instance.single_Result.Add(1);
            }

            singleGameOverBackground.sprite = singleWinBackground;
			// A zero total is drawn at once. A non-zero one is counted up by Update from
			// baseGoldNum to curGoldNum.
			if (goldNum == 0) {
				ShowGoldNumber (goldNum);
			} else {
				goldNumScrollCtrl = GoldNumScroll.start;
			}
			
			if (pointNum == 0) {
				ShowPointNumber (pointNum);
			} else {
				pointNumScrollCtrl = PointNumScroll.start;
			}

            // The current streak becomes the value passed in, and maxInarow only ever rises. Both
            // are saved together with SaveplayerInfo.
            GlobalData.Instance.curInarow = victoryNum;
            if (victoryNum > GlobalData.Instance.maxInarow) {
                GlobalData.Instance.maxInarow = victoryNum;
            }
            GlobalData.Instance.SaveplayerInfo();
			
			ShowVictoryNumber (victoryNum, victoryNumber0, victoryNumber1,number_Spr);
			

            #region AvatarExp
            // The avatar gains winExp. The slider first shows the old ratio, read before the
            // experience changes. Below level 9, reaching the threshold levels up once with the
            // remainder kept. Example: level 2, 80 exp, winExp 30, threshold 100 gives 110, so
            // level 3 with 10 exp.
            int avatarId = GlobalData.Instance.curUsingAvatar;
            int tempExp = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp + GlobalData.Instance.m_AI_Dic[avatarId].winExp;
            expText_Avatar.transform.parent.GetComponent<SliderCtrl>().expSlider.value = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
            if (GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level < 9) {
                if (tempExp >= GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level)) {
                    expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[avatarId].winExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp - (int)GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    GlobalData.Instance.SaveAvatarExp();
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level++;
                    GlobalData.Instance.SaveAvatarLevel();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                    // Once the avatar reaches level 9 there is no threshold, so the target ratio
                    // is 1. Otherwise it is the remainder over the new level's threshold.
                    float expRatio = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level < 9 ? GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level) : 1f;
                    // Tells the SliderCtrl on the experience bar's parent to use a plus target of
                    // 1 followed by the new level's ratio, and raises its plus flag. The
                    // non-levelling branch sets only the normal target and flag.
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Plus = 1f;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Plus = true;
                    expText_Avatar.text = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level < 9 ? string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level)) : GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp.ToString();
                }
                else {
                    expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[avatarId].winExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp;
                    GlobalData.Instance.SaveAvatarExp();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                    float expRatio = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level));
                }
            }
            else {
                // At level 9 experience keeps accumulating with no cap or level change. The text
                // shows the bare number and the slider is filled.
                expText_Plus.text = "+" + GlobalData.Instance.m_AI_Dic[avatarId].winExp;
                GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp;
                GlobalData.Instance.SaveAvatarExp();
                expText_Avatar.text = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp.ToString();
                avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                expSli_Avatar.value = 1f;
            }
            #endregion

            // A win shows the win backdrop and Continue and hides Restart and the ad button. The
            // pause button is greyed out and disabled while the result screen is up.
            singleLoseBack.gameObject.SetActive(false);
            singleWinBack.gameObject.SetActive(true);
            singleContinue.gameObject.SetActive(true);
            singleRestart.gameObject.SetActive(false);
            singleViewAds.gameObject.SetActive(false);
            pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            pause.GetComponent<Button>().enabled = false;
        }
        else {

            m_AudioMgr.PlayDynamicAudioByName(MusicType.Fail);

            GlobalData.Instance.singleCount++;
            // A loss resets the current streak to 0 and saves it straight away. The result lists
            // are updated the same way as for a win, with 0 added.
            GlobalData.Instance.curInarow = 0;
            GlobalData.Instance.SaveplayerInfo();
            if (GlobalData.Instance.singleCount <= 5) {
                GlobalData.Instance.single_FirstFive.Add(0);
            }
            if (GlobalData.Instance.single_Result.Count < 3) {
                GlobalData.Instance.single_Result.Add(0);
            }
            else if (GlobalData.Instance.single_Result.Count == 3) {
                GlobalData.Instance.single_Result.RemoveAt(0);
                GlobalData.Instance.single_Result.Add(0);
            }
            
            singleGameOverBackground.sprite = singleLoseBackground;
			if (goldNum == 0) {
				ShowGoldNumber (goldNum);
			}
			else {
				goldNumScrollCtrl = GoldNumScroll.start;
			}
			// Unlike gold, points always start counting. With a zero total Update's start branch
			// stops at once, and the stop branch then draws 0.
			pointNumScrollCtrl	= PointNumScroll.start;
			ShowVictoryNumber (victoryNum, victoryNumber0, victoryNumber1, number_Spr);

            #region AvatarExp
            int avatarId = GlobalData.Instance.curUsingAvatar;
            // The avatar loses loseExp. Above level 1, a negative result drops one level and
            // borrows that level's threshold. Example: level 3, 10 exp, loseExp 25 gives -15. At
            // level 2 with a threshold of 100 that becomes 85.
            int tempExp = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp - GlobalData.Instance.m_AI_Dic[avatarId].loseExp;
            expText_Avatar.transform.parent.GetComponent<SliderCtrl>().expSlider.value = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
            if (GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level > 1) {
                if (tempExp < 0) {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[avatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level--;
                    GlobalData.Instance.SaveAvatarLevel();
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp + (int)GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    GlobalData.Instance.SaveAvatarExp();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                    float expRatio = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Minus = 0;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Minus = true;
                    expText_Avatar.text = string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level));
                }
                else {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[avatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp;
                    GlobalData.Instance.SaveAvatarExp();
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                    float expRatio = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level));
                }
            }
            else {
                // At level 1 experience cannot go below 0 and the level cannot drop, so a larger
                // loss only empties the bar.
                if (tempExp < 0) {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[avatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = 0;
                    GlobalData.Instance.SaveAvatarExp();
                    expText_Avatar.text = string.Format("{0}/{1}", 0, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level));
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = 0;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                }
                else {
                    expText_Plus.text = "-" + GlobalData.Instance.m_AI_Dic[avatarId].loseExp;
                    GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp = tempExp;
                    GlobalData.Instance.SaveAvatarExp();
                    float expRatio = GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp / GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level);
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().targetValue_Normal = expRatio;
                    expText_Avatar.transform.parent.GetComponent<SliderCtrl>().isChangeExp_Normal = true;
                    expText_Avatar.text = string.Format("{0}/{1}", GlobalData.Instance.m_AI_Dic[avatarId].avatar_Exp, GetCurAvatarLevelupExp(GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level));
                    avatarLevel.sprite = number_Spr[GlobalData.Instance.m_AI_Dic[avatarId].avatar_Level];
                }
            }
            #endregion

            singleLoseBack.gameObject.SetActive(true);
            singleWinBack.gameObject.SetActive(false);
            singleContinue.gameObject.SetActive(false);
            singleRestart.gameObject.SetActive(true);
            singleViewAds.gameObject.SetActive(true);
            singleRestart_Ads.gameObject.SetActive(false);
            // After three ads the loss screen swaps to the win backdrop and shows only the
            // ad-restart button. The streak ad and normal Restart are no longer offered.
            if (adsCount == 3) {      
                singleLoseBack.gameObject.SetActive(false);
                singleWinBack.gameObject.SetActive(true);
                singleContinue.gameObject.SetActive(false);
                singleRestart.gameObject.SetActive(false);
                singleViewAds.gameObject.SetActive(false);
                singleRestart_Ads.gameObject.SetActive(true);
            }
            pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
            pause.GetComponent<Button>().enabled = false;
        }
	}


    /// <summary>
    /// Adds twice each eaten amount to both food counters, so the total becomes three times the
    /// amount. Example: 4 eaten adds 8 and the row shows +12. It then redraws the rows in
    /// tripleEatNum's order, which follows eatNum, so row index i still matches eatNum entry i.
    /// </summary>
    public void TripleFood(Dictionary<int, int> eatNum) {
        tripleEatNum.Clear();
        for (int index = 0; index < eatNum.Count; index++) {
            int eatCount = eatNum.ElementAt(index).Value;
            int foodId = eatNum.ElementAt(index).Key;

            int extraCount = (eatNum.ElementAt(index).Value * 3) - eatCount;
            tripleEatNum.Add(foodId, extraCount);
            GlobalData.Instance.m_Food_Dic[foodId].food_Count += extraCount;
            GlobalData.Instance.m_Food_Dic[foodId].food_TotalCount += extraCount;
        }
        for (int index = 0; index < expScroll.content.childCount; index++) {
            if (index < tripleEatNum.Count) {
                Transform food = expScroll.content.GetChild(index);
                food.gameObject.SetActive(true);
                food.Find("BtnImage").GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Spr_Normal;
                if (GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level < 3) {
                    // Same one-step level-up rule as ShowSingleGameOver, now applied to counts
                    // that already include the added amount. Counts are saved in every branch,
                    // since the additions above are not saved until here.
                    if (GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count >= GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key)) {
                        food.Find("PlusNum").GetComponent<Text>().text = "+" + (eatNum.ElementAt(index).Value * 3);
                        GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count -= (int)GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key);
                        GlobalData.Instance.SaveFoodCount();
                        GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level++;
                        GlobalData.Instance.SaveFoodLevel();
                        food.Find("ExpNum").GetComponent<Text>().text = GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level < 3 ? string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count, GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key)) : GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count.ToString();
                        food.Find("Slider").GetComponent<Slider>().value = GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level < 3 ? GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count / GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key) : 1f;
                    }
                    else {
                        food.Find("PlusNum").GetComponent<Text>().text = "+" + (eatNum.ElementAt(index).Value * 3);
                        food.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}/{1}", GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count, GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key));
                        GlobalData.Instance.SaveFoodCount();
                        food.Find("Slider").GetComponent<Slider>().value = GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count / GetCurFoodLevelupExp(GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Level, tripleEatNum.ElementAt(index).Key);
                    }
                }
                else {
                    food.Find("PlusNum").GetComponent<Text>().text = "+" + (eatNum.ElementAt(index).Value * 3);
                    food.Find("ExpNum").GetComponent<Text>().text = string.Format("{0}", GlobalData.Instance.m_Food_Dic[tripleEatNum.ElementAt(index).Key].food_Count);
                    food.Find("Slider").GetComponent<Slider>().value = 1f;
                    GlobalData.Instance.SaveFoodCount();
                }
            }
            else {
                expScroll.content.GetChild(index).gameObject.SetActive(false);
            }
        }
        expScroll.content.localPosition = new Vector3(0f, -expScroll.content.rect.height * 0.5f, 0f);
    }

    /// <summary>
    /// Changes the loss screen to the win backdrop with Continue, and hides Restart and the streak
    /// ad button.
    /// </summary>
    public void AdsPlaySucsess() {
        singleLoseBack.gameObject.SetActive(false);
        singleWinBack.gameObject.SetActive(true);
        singleContinue.gameObject.SetActive(true);
        singleRestart.gameObject.SetActive(false);
        singleViewAds.gameObject.SetActive(false);
    }
	#endregion


    #region     ---ViewAds---

    /// <summary>
    /// Opens the streak ad prompt with the result part hidden. The shared dimming panel goes just
    /// below the prompt, so it covers everything except the prompt.
    /// </summary>
    public void PressStartViewAds() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        isOpenTripleAds = false;
        viewAds_Txt.text = "观看广告即可保持连胜";
        viewAds.gameObject.SetActive(true);
        viewAdsResult.gameObject.SetActive(false);
        viewAds.transform.SetAsLastSibling();
        singlePanel.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
    }

    /// <summary>
    /// The triple-food ad skips the prompt and goes straight to ShowVideo with the triple flag set.
    /// </summary>
    public void PressStartViewAds_Triple() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        isOpenTripleAds = true;
        ShowVideo();
    }

    /// <summary>
    /// Closes the prompt without playing an ad and sends the dimming panel back to the bottom.
    /// </summary>
    public void PressStartViewAdsReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        isOpenTripleAds = false;
        viewAds.gameObject.SetActive(false);
        singlePanel.SetAsFirstSibling();
    }

    /// <summary>
    /// On a successful streak ad, the streak from SingleMgr's Inarow becomes the saved current
    /// streak again. Then the result screen closes, a new AI round starts, and the triple button
    /// and digit images are reset.
    /// </summary>
    public void PrtessAdsResultReturn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        singlePanel.SetAsFirstSibling();
        viewAds.gameObject.SetActive(false);
        viewAdsResult.gameObject.SetActive(false);

        if (isAdsSuccess == true) {
            GlobalData.Instance.curInarow = m_SingleMgr.Inarow;
            GlobalData.Instance.SaveplayerInfo();
            isAdsSuccess   = false;
            singleGameOver.gameObject.SetActive(false);
            singleM.InitAI();
            OpenTripleBtn();
            ResetNumImage();
        }
    }

    /// <summary>
    /// Turns the flag into a MainStart ad request. The triple ad is always requested. The streak ad
    /// is requested only while adsCount is below 3, and otherwise the call does nothing.
    /// </summary>
    public void ShowVideo() {
        Debug.Log("====enter UICtrl showvideo=======");
        if(isOpenTripleAds){
            Debug.Log("====UICtrl===go to shicai ad=======");
            mstart.PlayAllAds("shicai");
        }else{
            if (adsCount < 3) {
                isSingleAds = true;
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
                Debug.Log("====UICtrl===go to lianshen ad=======");
                mstart.PlayAllAds("lianshen");
            }
        } 
    }


    /// <summary>
    /// Maps a result string to one of three MainStart handlers. The match ignores case, and any
    /// other value is ignored.
    /// </summary>
    void PlayAdResult(string result)
    {
        Debug.Log("====UICtrl===PlayAdResult result=" + result);
        if (result.Equals("success", StringComparison.OrdinalIgnoreCase))
        {
            mstart.AndroidAdsSuccess();
        }
        else if (result.Equals("fail", StringComparison.OrdinalIgnoreCase))
        {
            mstart.AndroidAdsFaid();
        }
        else if (result.Equals("skip", StringComparison.OrdinalIgnoreCase))
        {
            mstart.AndroidAdsSkip();
        }
    }




    /// <summary>
    /// Shows the ad dialog again above everything and keeps the dimming panel directly under it.
    /// Its result part is left as it is.
    /// </summary>
    public void OpenViewAdsResult() {
        viewAds.gameObject.SetActive(true);
        viewAds.transform.SetAsLastSibling();
        singlePanel.SetSiblingIndex(viewAds.GetSiblingIndex() - 1);
    }

    #endregion



    #region     ---ButtonCtrl---

    /// <summary>
    /// 对战页与单机页退出进入主页
    /// </summary>
    public void ToMainStart() {

        // Whichever mode is paused is unpaused: time scale goes back to 1, the manager is reset
        // and its pause overlay is hidden. Only the single-player path also clears adsCount.
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);

        if (m_SingleMgr.isPause == true) {
            adsCount = 0;
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            m_SingleMgr.todoOther = false;
            m_SingleMgr.ResetWhenBackToMain();
            Time.timeScale = 1;
            m_SingleMgr.isPause = false;
            pauseBackground.gameObject.SetActive(false);
        }
        if (m_DoubleMgr.isPause == true) {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
            m_DoubleMgr.todoOther = false;
            m_DoubleMgr.ResetWhenBackToMain();
            Time.timeScale = 1;
            m_DoubleMgr.isPause = false;
            doublePauseBackground.gameObject.SetActive(false);
        }
        pause.gameObject.SetActive(false);
        doublePause.gameObject.SetActive(false);

        // This object is deactivated here, but the rest of the method still runs. Only its later
        // Update calls stop.
        gameObject.SetActive(false);

        Transform singleGameover = transform.Find("SingleGameover");
        singleGameover.gameObject.SetActive(false);

        Transform doubleGameover = transform.Find("Gameover");
        doubleGameover.gameObject.SetActive(false);

        Transform doubleGame = transform.parent.Find("Game");
        doubleGame.gameObject.SetActive(false);

        diceInterface.gameObject.SetActive(false);

        Transform single = transform.parent.Find("Single");
        single.gameObject.SetActive(false);

        // The start menu is laid out with ScaleWithScreenSize. Switching back here keeps it from
        // using whatever scale mode a game screen set.
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;

        Transform start = transform.parent.Find("Start");
        start.gameObject.SetActive(true);
		// Menu music is brought back and battle music stopped only when music is on. The Hot
		// source is stopped either way.
		if (m_AudioMgr.m_Music == 1) {
			m_AudioMgr.RevertConstCurrentMusic ();
			m_AudioMgr.StopBattleCurrentMusic ();
		}
        if (m_AudioMgr.m_ConstSourceMap[MusicType.Hot].isPlaying) {
            m_AudioMgr.m_ConstSourceMap[MusicType.Hot].Stop();
        }
        // Clears the two-player win counts so the next match starts at 0 to 0.
        layoutCtrl.vectory_One = 0;
        layoutCtrl.vectory_Two = 0;
        ResetNumImage();
        OpenTripleBtn();
    }


    /// <summary>
    /// 与电脑对赌中重开事件
    /// </summary>
    public void ReStartSingle() {
        // Stops every looping source except Click, so the click sound played just after is not cut
        // off.
        for (int index = 0; index < m_AudioMgr.m_ConstSourceMap.Count; index++) {
			if(m_AudioMgr.m_ConstSourceMap.ElementAt(index).Key!=MusicType.Click)
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.isPlaying) {
                m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.Stop();
            }
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_SingleMgr.ResetWhenBackToMain();
        adsCount = 0;
        singleRestart_Ads.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Transform single = transform.parent.Find("Single");
        // Deactivating and then reactivating Single within one call runs its components' OnDisable
        // and OnEnable before the next frame.
        single.gameObject.SetActive(false);
        single.gameObject.SetActive(true);
        ResetNumImage();
        OpenTripleBtn();
    }

    /// <summary>
    /// 双人对战中重开事件
    /// </summary>
    public void ReStartDouble() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_DoubleMgr.ResetWhenBackToMain();
        gameObject.SetActive(false);
        Transform doubleGame = transform.parent.Find("Game");
        doubleGame.gameObject.SetActive(false);
        doubleGame.gameObject.SetActive(true);
        ResetNumImage();
    }

    /// <summary>
    /// 继续游戏按钮
    /// </summary>
    public void ContinueGame() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        singleM.InitAI();
        OpenTripleBtn();
        ResetNumImage();
        m_SingleMgr.ResetWhenBackToMain();
    }

    /// <summary>
    /// The triple-food button is disabled here and turned back on by OpenTripleBtn. The continue,
    /// restart and menu paths call OpenTripleBtn.
    /// </summary>
    public void CloseTripleBtn() {
        tripleBtn.interactable = false;
    }

    public void OpenTripleBtn() {
        if (tripleBtn.interactable == false) {
            tripleBtn.interactable = true;
        }
    }
    // PauseSingle菜单场景
    public void PauseBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_SingleMgr.isPause == false) {

			m_AudioMgr.StopLoosenOneCurrentMusic();
			m_AudioMgr.StopLoosenTwoCurrentMusic();

            singleM.qipao.gameObject.SetActive(false);
            pauseBackground.gameObject.SetActive(true);
            Time.timeScale = 0f;
            m_SingleMgr.todoOther = true;
            m_SingleMgr.myDegreeBar.enabled = false;
            m_SingleMgr.rivalDegreeBar.enabled = false;
            m_SingleMgr.isPause = true;
        }
    }
    // PauseDouble菜单场景
    public void DoublePauseBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_DoubleMgr.isPause == false) {
			m_AudioMgr.StopLoosenOneCurrentMusic();
			m_AudioMgr.StopLoosenTwoCurrentMusic();
            layoutCtrl.qipao.gameObject.SetActive(false);
            doublePauseBackground.gameObject.SetActive(true);
            Time.timeScale = 0f;
            m_DoubleMgr.todoOther = true;
            m_DoubleMgr.redDegreeBar.enabled = false;
            m_DoubleMgr.blueDegreeBar.enabled = false;
            m_DoubleMgr.isPause = true;
        }
    }

    // singleCtrl继续
    public void PauseContinueBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_SingleMgr.isPause == true) {
            if (m_SingleMgr.startTime <= 0) {
                m_SingleMgr.todoOther = false;
                Time.timeScale = 1;
            }
            m_SingleMgr.myDegreeBar.enabled = true;
            m_SingleMgr.rivalDegreeBar.enabled = true;
            m_SingleMgr.isPause = false;
            m_SingleMgr.ResetWhenPauseContinue();
            singleM.qipao.gameObject.SetActive(true);
            pauseBackground.gameObject.SetActive(false);
        }
    }
    // 双人继续
    public void DoublePauseContinueBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_DoubleMgr.isPause == true) {
            if (m_DoubleMgr.startTime <= 0) {
                m_DoubleMgr.todoOther = false;
                Time.timeScale = 1;
            }
            m_DoubleMgr.redDegreeBar.enabled = true;
            m_DoubleMgr.blueDegreeBar.enabled = true;
            m_DoubleMgr.isPause = false;
            m_DoubleMgr.ResetWhenPauseContinue();
            layoutCtrl.qipao.gameObject.SetActive(true);
            doublePauseBackground.gameObject.SetActive(false);
        }
    }

    // singleCtrl重开
    public void PauseReStartSingle() {
        // Same restart as ReStartSingle, but it also clears the paused state and time scale first.
        // It leaves adsCount and the triple button as they are.
        for (int index = 0; index < m_AudioMgr.m_ConstSourceMap.Count; index++) {
			if(m_AudioMgr.m_ConstSourceMap.ElementAt(index).Key!=MusicType.Click)
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.isPlaying) {
                m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.Stop();
            }
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_SingleMgr.ResetWhenBackToMain();
        Time.timeScale = 1;
        m_SingleMgr.todoOther = false;
        m_SingleMgr.isPause = false;
        pauseBackground.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Transform single = transform.parent.Find("Single");
        single.gameObject.SetActive(false);
        single.gameObject.SetActive(true);
        ResetNumImage();
    }
    // 双人重开
    public void PauseReStartDouble() {
        for (int index = 0; index < m_AudioMgr.m_ConstSourceMap.Count; index++) {
			if(m_AudioMgr.m_ConstSourceMap.ElementAt(index).Key!=MusicType.Click)
				if (m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.isPlaying) {
					m_AudioMgr.m_ConstSourceMap.ElementAt(index).Value.Stop();
			}
        }
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        m_DoubleMgr.ResetWhenBackToMain();
        Time.timeScale = 1;
        m_DoubleMgr.todoOther = false;
        m_DoubleMgr.isPause = false;
        doublePauseBackground.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Transform doubleGame = transform.parent.Find("Game");
        doubleGame.gameObject.SetActive(false);
        doubleGame.gameObject.SetActive(true);
        ResetNumImage();
    }
    #endregion

    #region     ---Settings---

    /// <summary>
    /// Asks Update to play the close animation. The Settings object is deactivated only once its
    /// scale reaches zero.
    /// </summary>
    public void SettingsClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingTween = SettingTween.endSettingTween;
    }

    public void StartSettingTween() {
        settingTween = SettingTween.startSettingTween;
    }

    /// <summary>
    /// The six input fields are named "500" to "505", and each name is parsed as its reward key.
    /// The placeholders show the current texts, with anything over 10 characters cut to its first 9
    /// plus "...". Example: a 12-character text shows 9 characters and "...".
    /// </summary>
    public void SettingsEdit() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingPanel.SetSiblingIndex(edit.GetSiblingIndex() - 1);
        editSave.GetComponent<Button>().enabled = true;
        editSave.GetComponent<Image>().sprite = save;
        editSave.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Length > 10) {
            editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description;
        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Length > 10) {
            editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description;
        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Length > 10) {
            editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description;
        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Length > 10) {
            editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description;
        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Length > 10) {
            editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description;
        }
        if (GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Length > 10) {
            editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Substring(0, 9) + "...";
        }
        else {
            editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description;
        }
        // Clears the typed texts so only the placeholders show. SettingEditSave treats an empty
        // field as unchanged.
        editField0.text = null;
        editField1.text = null;
        editField2.text = null;
        editField3.text = null;
        editField4.text = null;
        editField5.text = null;
        settingTween = SettingTween.startEditTween;
        edit.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only fields with text replace their reward description and refresh their placeholder with
    /// the same 9-character cut. Then every reward is saved, and the Save button is greyed out and
    /// disabled until ResetEditSave.
    /// </summary>
    public void SettingEditSave() {
        if (editField0.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description = editField0.text;
            if (editField0.text.Length > 10) {
                editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField0.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField0.name)].description;
            }
            editField0.text = null;
        }
        if (editField1.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description = editField1.text;
            if (editField1.text.Length > 10) {
                editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField1.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField1.name)].description;
            }
            editField1.text = null;
        }
        if (editField2.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description = editField2.text;
            if (editField2.text.Length > 10) {
                editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField2.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField2.name)].description;
            }
            editField2.text = null;
        }
        if (editField3.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description = editField3.text;
            if (editField3.text.Length > 10) {
                editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField3.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField3.name)].description;
            }
            editField3.text = null;
        }
        if (editField4.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description = editField4.text;
            if (editField4.text.Length > 10) {
                editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField4.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField4.name)].description;
            }
            editField4.text = null;
        }
        if (editField5.text.Length > 0) {
            GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description = editField5.text;
            if (editField5.text.Length > 10) {
                editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description.Substring(0, 9) + "...";
            }
            else {
                editField5.placeholder.GetComponent<Text>().text = GlobalData.Instance.m_Reward_Dic[int.Parse(editField5.name)].description;
            }
            editField5.text = null;
        }
        GlobalData.Instance.SaveReward();
        editSave.GetComponent<Button>().enabled = false;
        editSave.GetComponent<Image>().sprite = saved;
        editSave.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
    }

    public void SettingsEditClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingTween = SettingTween.endEditTween;
    }

    /// <summary>
    /// Makes the Save button usable and full colour again, undoing the state SettingEditSave leaves
    /// it in.
    /// </summary>
    public void ResetEditSave() {
        editSave.GetComponent<Button>().enabled = true;
        editSave.GetComponent<Image>().sprite = save;
        editSave.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }
    #endregion

    #region     ---Rank---

    /// <summary>
    /// Rank keys run from 300 up, and the last key, 300 plus count minus 1, is compared as the
    /// lowest entry. If the player's score is below it, the stored list is shown as is. Otherwise
    /// the player is merged in and sorted, and only the first count rows are shown, so the lowest
    /// entry drops off.
    /// </summary>
    public void ShowPointRank() {
        pointRank.GetComponent<Image>().enabled = true;
        winRank.GetComponent<Image>().enabled = false;
        pointRank_Scroll.gameObject.SetActive(true);
        winRank_Scroll.gameObject.SetActive(false);
        
        if (curPoint < GlobalData.Instance.m_Rank_Dic[300 + GlobalData.Instance.m_Rank_Dic.Count - 1].point) {
            // Rows are created once and then reused when the content already has one row for each
            // rank entry. Otherwise new rows are instantiated from the prefab and added to
            // pointList.
            if (pointRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count) {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    pointList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.name_Point_CN);
                    pointList[index].Find("PointText").GetComponent<Text>().text = GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.point.ToString();
                }
            }
            else {
                MonoBehaviour.print("Instantiate");
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    Transform member = UnityEngine.Object.Instantiate<GameObject>(rankMember, pointRank_Scroll.content).transform;
                    member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.name_Point_CN);
                    member.Find("PointText").GetComponent<Text>().text = GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.point.ToString();
                    member.localScale = Vector3.one;
                    // Each new row is set to unit scale and zero depth after being parented under
                    // the scroll content, so it lies flat in the list.
                    member.localPosition = new Vector3(member.localPosition.x, member.localPosition.y, 0);
                    pointList.Add(member);
                }
            }
        }
        else {
            MonoBehaviour.print("上榜");
            point_Dic.Clear();
            pointSort_Dic.Clear();
            for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                point_Dic.Add(GlobalData.Instance.m_Rank_Dic.ElementAt(index).Key, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.point);
            }
            // Key 0 is reserved for the player, and rank entries use keys from 300 up. A tie
            // equals the entry too, since only a lower score skips the merge. Because the sort
            // keeps the original order for equal values, the player, added last, is placed below a
            // tied entry.
            point_Dic.Add(0, curPoint);
            DictonarySort(point_Dic, pointSort_Dic);
            if (pointRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count) {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    // A sorted key of 0 is the player's row and shows the stored player name. Any
                    // other key looks up the entry's name.
                    if (pointSort_Dic.ElementAt(index).Key == 0) {
                        pointList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.playerName);
                    }
                    else {
                        pointList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic[pointSort_Dic.ElementAt(index).Key].name_Point_CN);
                    }
                    pointList[index].Find("PointText").GetComponent<Text>().text = pointSort_Dic.ElementAt(index).Value.ToString();
                }
            }
            else {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    Transform member = UnityEngine.Object.Instantiate<GameObject>(rankMember, pointRank_Scroll.content).transform;
                    if (pointSort_Dic.ElementAt(index).Key == 0) {
                        member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.playerName);
                    }
                    else {
                        member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic[pointSort_Dic.ElementAt(index).Key].name_Point_CN);
                    }
                    member.Find("PointText").GetComponent<Text>().text = pointSort_Dic.ElementAt(index).Value.ToString();
                    member.localScale = Vector3.one;
                    member.localPosition = new Vector3(member.localPosition.x, member.localPosition.y, 0);
                    pointList.Add(member);
                }
            }
        }
        curData.text = string.Format("最高纪录：{0}", curPoint);
    }

    /// <summary>
    /// Same layout and merge as ShowPointRank, but it uses the best streak, maxInarow, against each
    /// entry's winCount and fills winList.
    /// </summary>
    public void ShowWinRank() {
        pointRank.GetComponent<Image>().enabled = false;
        winRank.GetComponent<Image>().enabled = true;
        pointRank_Scroll.gameObject.SetActive(false);
        winRank_Scroll.gameObject.SetActive(true);
        
        if (GlobalData.Instance.maxInarow < GlobalData.Instance.m_Rank_Dic[300 + GlobalData.Instance.m_Rank_Dic.Count - 1].winCount) {
            if (winRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count) {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    winList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.name_Win_CN);
                    winList[index].Find("PointText").GetComponent<Text>().text = GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.winCount.ToString();
                }
            }
            else {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    Transform member = UnityEngine.Object.Instantiate<GameObject>(rankMember, winRank_Scroll.content).transform;
                    member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.name_Win_CN);
                    member.Find("PointText").GetComponent<Text>().text = GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.winCount.ToString();
                    member.localScale = Vector3.one;
                    member.localPosition = new Vector3(member.localPosition.x, member.localPosition.y, 0);
                    winList.Add(member);
                }
            }
        }
        else {
            win_Dic.Clear();
            winSort_Dic.Clear();
            for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                win_Dic.Add(GlobalData.Instance.m_Rank_Dic.ElementAt(index).Key, GlobalData.Instance.m_Rank_Dic.ElementAt(index).Value.winCount);
            }
            win_Dic.Add(0, GlobalData.Instance.maxInarow);
            DictonarySort(win_Dic, winSort_Dic);
            if (winRank_Scroll.content.childCount == GlobalData.Instance.m_Rank_Dic.Count) {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    if (winSort_Dic.ElementAt(index).Key == 0) {
                        winList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.playerName);
                    }
                    else {
                        winList[index].GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic[winSort_Dic.ElementAt(index).Key].name_Win_CN);
                    }
                    winList[index].Find("PointText").GetComponent<Text>().text = winSort_Dic.ElementAt(index).Value.ToString();
                }
            }
            else {
                for (int index = 0; index < GlobalData.Instance.m_Rank_Dic.Count; index++) {
                    Transform member = UnityEngine.Object.Instantiate<GameObject>(rankMember, winRank_Scroll.content).transform;
                    if (winSort_Dic.ElementAt(index).Key == 0) {
                        member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.playerName);
                    }
                    else {
                        member.GetComponent<Text>().text = string.Format("{0}.{1}", index + 1, GlobalData.Instance.m_Rank_Dic[winSort_Dic.ElementAt(index).Key].name_Win_CN);
                    }
                    member.Find("PointText").GetComponent<Text>().text = winSort_Dic.ElementAt(index).Value.ToString();
                    member.localScale = Vector3.one;
                    member.localPosition = new Vector3(member.localPosition.x, member.localPosition.y, 0);
                    winList.Add(member);
                }
            }
        }   
        curData.text = string.Format("最高纪录：{0}", GlobalData.Instance.maxInarow);
    }

    /// <summary>
    /// Empty input returns with nothing changed. Otherwise the name is saved, the Save button is
    /// greyed out and disabled, and whichever leaderboard is visible is rebuilt so the player's row
    /// shows the new name.
    /// </summary>
    public void SaveRankName() {
        if (saveName.text.Length > 0) {
            GlobalData.Instance.playerName = saveName.text;
            GlobalData.Instance.SaveplayerInfo();
            changeNameBtn.GetComponent<Button>().enabled = false;
            changeNameBtn.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
        }
        else {
            return;
        }

        saveName.placeholder.GetComponent<Text>().text = GlobalData.Instance.playerName;
        if (pointRank_Scroll.gameObject.activeInHierarchy) {
            ShowPointRank();
        }
        else if (winRank_Scroll.gameObject.activeInHierarchy) {
            ShowWinRank();
        }   
    }

    public void ResetEditRankName() {
        changeNameBtn.GetComponent<Button>().enabled = true;
        changeNameBtn.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }

    public void RankClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        rankTween = RankTween.endRankTween;
    }

    /// <summary>
    /// An empty or null name is replaced by a default and saved first, so the rank header and the
    /// player's rows always have text. GetCurPoint must run before ShowPointRank, which compares
    /// its result.
    /// </summary>
    public void RankOpen() {
        if (GlobalData.Instance.playerName == null || GlobalData.Instance.playerName == "") {
            GlobalData.Instance.playerName = "Unkown";
            GlobalData.Instance.SaveplayerInfo();
        }
        rankUserName.text = GlobalData.Instance.playerName;
        rankTween = RankTween.startRankTween;
        GetCurPoint();
        ShowPointRank();
    }

    /// <summary>
    /// Adds points for collection progress to Playerintegral: 10 for each unlocked food or avatar,
    /// 15 for each food at level 2 or avatar at 3 or 4, and 20 for each food at 3 or avatar at 5 or
    /// more. Food keys run from 10000 up and avatar keys from 5000 up. Example: 100 plus 3 unlocked
    /// foods, one at 2, one at 3, and 2 avatars with one at 4 gives 200.
    /// </summary>
    private void GetCurPoint() {
        curPoint = 0;
        unlockFoodCount = 0;
        level_Two_FoodCount = 0;
        level_Three_FoodCount = 0;
        unlockAvatarCount = 0;
        level_Three_AvatarCount = 0;
        level_Five_AvatarCount = 0;

        for (int index = 10000; index < GlobalData.Instance.m_Food_Dic.Count + 10000; index++) {
            if (GlobalData.Instance.m_Food_Dic[index].unlock) {
                unlockFoodCount++;
            }
            if (GlobalData.Instance.m_Food_Dic[index].food_Level == 2) {
                level_Two_FoodCount++;
            }
            if (GlobalData.Instance.m_Food_Dic[index].food_Level == 3) {
                level_Three_FoodCount++;
            }
        }

        for (int index = 5000; index < GlobalData.Instance.m_AI_Dic.Count + 5000; index++) {
            if (GlobalData.Instance.m_AI_Dic[index].unlock) {
                unlockAvatarCount++;
            }
            if (GlobalData.Instance.m_AI_Dic[index].avatar_Level == 3 || GlobalData.Instance.m_AI_Dic[index].avatar_Level == 4) {
                level_Three_AvatarCount++;
            }
            if (GlobalData.Instance.m_AI_Dic[index].avatar_Level >= 5) {
                level_Five_AvatarCount++;
            }
        }

        curPoint = GlobalData.Instance.Playerintegral + unlockFoodCount * 10 + level_Two_FoodCount * 15 + level_Three_FoodCount * 20 + unlockAvatarCount * 10 +
                   level_Three_AvatarCount * 15 + level_Five_AvatarCount * 20 ;
    }
    #endregion

    #region     ---About---

    /// <summary>
    /// Puts the dimming panel just under the Staff dialog and starts its Open animation.
    /// SettingsAboutClose sets the end state that Update finishes.
    /// </summary>
    public void SettingsAbout() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingPanel.SetSiblingIndex(staff.GetSiblingIndex() - 1);
        settingTween = SettingTween.startStaffTween;
        staff.gameObject.SetActive(true);
    }

    public void SettingsAboutClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingTween = SettingTween.endStaffTween;
    }

    /// <summary>
    /// Shows the guide above its siblings. There is no tween, and nothing here hides it again.
    /// </summary>
    public void SettingsHelp() {
        guide.SetAsLastSibling();
        guide.gameObject.SetActive(true);
    }

    #endregion

    #region     ---SETTINGS---

    /// <summary>
    /// Switches the music on or off in AudioMgr, the button sprite and saved settings together.
    /// Turning it off stops the current background music and turning it on restores it.
    /// </summary>
    public void MusicBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_AudioMgr.m_Music == 1) {
            music.GetComponent<Image>().sprite = musicOff;
            m_AudioMgr.m_Music = 0;
            m_AudioMgr.StopConstCurrentMusic();
            GlobalData.Instance.SaveMusic(m_AudioMgr.m_Music);
        }
        else {
            music.GetComponent<Image>().sprite = musicOn;
            m_AudioMgr.m_Music = 1;
            m_AudioMgr.RevertConstCurrentMusic();
            GlobalData.Instance.SaveMusic(m_AudioMgr.m_Music);
        }
    }

    /// <summary>
    /// Switches only the flag, the sprite and the saved value. No sound is stopped or started here.
    /// </summary>
    public void SoundEffectsBtn() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        if (m_AudioMgr.m_Loud == 1) {
            se.GetComponent<Image>().sprite = seOff;
            m_AudioMgr.m_Loud = 0;
            GlobalData.Instance.SaveLoud(m_AudioMgr.m_Loud);
        }
        else {
            se.GetComponent<Image>().sprite = seOn;
            m_AudioMgr.m_Loud = 1;
            GlobalData.Instance.SaveLoud(m_AudioMgr.m_Loud);
        }
    }
    #endregion

	#region     ---SingleFunction---

	// godnum
	void ShowGoldNumber (int goldNum) {
		if (goldNum >= 0 && goldNum < 10) {
			goldNumber0.gameObject.SetActive (true);
			goldNumber1.gameObject.SetActive (false);
			goldNumber2.gameObject.SetActive (false);
			goldNumber3.gameObject.SetActive (false);
			goldNumber0.localPosition = defaultPos;
			
		} else if (goldNum >= 10 && goldNum < 100) {
			goldNumber0.gameObject.SetActive (true);
			goldNumber1.gameObject.SetActive (true);
			goldNumber2.gameObject.SetActive (false);
			goldNumber3.gameObject.SetActive (false);

			goldNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
			goldNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
			
		} else if (goldNum >= 100 && goldNum < 1000) {
			goldNumber0.gameObject.SetActive (true);
			goldNumber1.gameObject.SetActive (true);
			goldNumber2.gameObject.SetActive (true);
			goldNumber3.gameObject.SetActive (false);

			goldNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
			goldNumber1.localPosition = defaultPos;
			goldNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
			
		} else if (goldNum >= 1000 && goldNum < 10000) {
			goldNumber0.gameObject.SetActive (true);
			goldNumber1.gameObject.SetActive (true);
			goldNumber2.gameObject.SetActive (true);
			goldNumber3.gameObject.SetActive (true);

			goldNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
			goldNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
			goldNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
			goldNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
			
		}

		// Splits the value into decimal digits. For 427: 427 % 10 is 7, (420 / 10) % 10 is 2, (400
		// / 100) % 10 is 4, and the thousands digit is 0. Hidden places still get the sprite for
		// 0.
		gold_Score1 = goldNum % 10;
		gold_Score10 = ((goldNum - gold_Score1) / 10) % 10;
		gold_Score100 = ((goldNum - gold_Score1 - (gold_Score10 * 10)) / 100) % 10;
		gold_Score1000 = ((goldNum - gold_Score1 - (gold_Score10 * 10) - (gold_Score100 * 100)) / 1000) % 10;
		
		goldNumber0.GetComponent<Image> ().sprite = number_Spr[gold_Score1];
		goldNumber1.GetComponent<Image> ().sprite = number_Spr[gold_Score10];
		goldNumber2.GetComponent<Image> ().sprite = number_Spr[gold_Score100];
		goldNumber3.GetComponent<Image> ().sprite = number_Spr[gold_Score1000];
		
	}
	
	// pointNumber
	void ShowPointNumber (int pointNum) {
		if (pointNum >= 0 && pointNum < 10) {
			pointNumber0.gameObject.SetActive (true);
			pointNumber1.gameObject.SetActive (false);
			pointNumber2.gameObject.SetActive (false);
			pointNumber3.gameObject.SetActive (false);
			pointNumber0.localPosition = defaultPos;
			
		} else if (pointNum >= 10 && pointNum < 100) {
			pointNumber0.gameObject.SetActive (true);
			pointNumber1.gameObject.SetActive (true);
			pointNumber2.gameObject.SetActive (false);
			pointNumber3.gameObject.SetActive (false);

			pointNumber0.localPosition = defaultPos + new Vector3(15, 0, 0);
			pointNumber1.localPosition = defaultPos - new Vector3(15, 0, 0);
			
		} else if (pointNum >= 100 && pointNum < 1000) {
			pointNumber0.gameObject.SetActive (true);
			pointNumber1.gameObject.SetActive (true);
			pointNumber2.gameObject.SetActive (true);
			pointNumber3.gameObject.SetActive (false);

			pointNumber0.localPosition = defaultPos + new Vector3(30, 0, 0);
			pointNumber1.localPosition = defaultPos;
			pointNumber2.localPosition = defaultPos - new Vector3(30, 0, 0);
			
		} else if (pointNum >= 1000 && pointNum < 10000) {
			pointNumber0.gameObject.SetActive (true);
			pointNumber1.gameObject.SetActive (true);
			pointNumber2.gameObject.SetActive (true);
			pointNumber3.gameObject.SetActive (true);

			pointNumber0.localPosition = defaultPos + new Vector3(45, 0, 0);
			pointNumber1.localPosition = defaultPos + new Vector3(15, 0, 0);
			pointNumber2.localPosition = defaultPos - new Vector3(15, 0, 0);
			pointNumber3.localPosition = defaultPos - new Vector3(45, 0, 0);
			
		}
		
		point_Score1 = pointNum % 10;
		point_Score10 = ((pointNum - point_Score1) / 10) % 10;
		point_Score100 = ((pointNum - point_Score1 - (point_Score10 * 10)) / 100) % 10;
		point_Score1000 = ((pointNum - point_Score1 - (point_Score10 * 10) - (point_Score100 * 100)) / 1000) % 10;
		
		pointNumber0.GetComponent<Image> ().sprite = number_Spr[point_Score1];
		pointNumber1.GetComponent<Image> ().sprite = number_Spr[point_Score10];
		pointNumber2.GetComponent<Image> ().sprite = number_Spr[point_Score100];
		pointNumber3.GetComponent<Image> ().sprite = number_Spr[point_Score1000];
		
	}

	// VictoryNumber
	void ShowVictoryNumber (int victoryNum,Transform vicTrans0,Transform vicTrans1,List<Sprite>numSpr) {
		if (victoryNum >= 0 && victoryNum < 10) {
            vicTrans0.gameObject.SetActive (true);
            vicTrans1.gameObject.SetActive (false);
            vicTrans0.localPosition = victoryDefaultPos;
			
		} else if (victoryNum >= 10 && victoryNum < 100) {
            vicTrans0.gameObject.SetActive (true);
            vicTrans1.gameObject.SetActive (true);

            vicTrans0.localPosition = victoryDefaultPos + new Vector3(15, 0, 0);
            vicTrans1.localPosition = victoryDefaultPos - new Vector3(15, 0, 0);
			
		}
        victory_Score1 = victoryNum % 10;
        victory_Score10 = ((victoryNum - victory_Score1) / 10) % 10;	
        vicTrans0.GetComponent<Image>().sprite = numSpr[victory_Score1];
        vicTrans1.GetComponent<Image>().sprite = numSpr[victory_Score10];	
	}

	/// <summary>
	/// 重置数字图片
	/// </summary>
	public void ResetNumImage() {
		goldNumber0.gameObject.SetActive (false);
		goldNumber1.gameObject.SetActive (false);
		goldNumber2.gameObject.SetActive (false);
		goldNumber3.gameObject.SetActive (false);
		pointNumber0.gameObject.SetActive (false);
		pointNumber1.gameObject.SetActive (false);
		pointNumber2.gameObject.SetActive (false);
		pointNumber3.gameObject.SetActive (false);

        victoryNumber0.gameObject.SetActive(false);
        victoryNumber1.gameObject.SetActive(false);
	}

    /// <summary>
    /// Shows only the last child of UnlockTrans and hides the others, so the item added most
    /// recently covers the older ones. With one child it simply shows it, and with none it does
    /// nothing.
    /// </summary>
    void UnlockTrans() {
        if (parent_Unlock.childCount > 1) {
            for (int index = 0; index < parent_Unlock.childCount; index++) {
                if (index == parent_Unlock.childCount - 1) {
                    parent_Unlock.GetChild(index).gameObject.SetActive(true);
                }
                else {
                    parent_Unlock.GetChild(index).gameObject.SetActive(false);
                }
            }
        }
        else if (parent_Unlock.childCount == 1) {
            parent_Unlock.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// ---共用方法---
    /// 经验等级方法
    /// </summary>
    private float GetCurAvatarLevelupExp(int curLevel) {
        float curLevelupExp = 0;
        switch (curLevel) {
            case 1:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_OneExp;
                break;
            case 2:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_TwoExp;
                break;
            case 3:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_ThreeExp;
                break;
            case 4:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_FourExp;
                break;
            case 5:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_FiveExp;
                break;
            case 6:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_SixExp;
                break;
            case 7:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_SevenExp;
                break;
            case 8:
                curLevelupExp = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].level_EightExp;
                break;
        }
        return curLevelupExp;
    }
    /// <summary>
    /// Returns the count a food needs to leave its current level: level 0 uses level_OneExp, up to
    /// level 2 using level_ThreeExp. Level 3 or any other value returns 0.
    /// </summary>
    private float GetCurFoodLevelupExp(int curLevel,int foodId) {
        float curLevelupExp = 0;
        switch (curLevel) {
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
    /// 字典由高到低排序
    /// </summary>
    private void DictonarySort(Dictionary<int,int>dic,Dictionary<int,int>targetDic) {
        var items = from objDic in dic orderby objDic.Value descending select objDic;
        foreach (var item in items) {
            targetDic.Add(item.Key, item.Value);
        }
    }

    /// <summary>
    /// An empty entry gets a fixed default name, so the player always has a name after first login.
    /// The name is saved and then passed to the Android side before the input panel is hidden.
    /// </summary>
    public  void    PressInputNameConfirm() {
        if (saveName_FirstLog.text.Length > 0) {
            GlobalData.Instance.playerName  = saveName_FirstLog.text;
            GlobalData.Instance.SaveplayerInfo();
        }
        else {
            GlobalData.Instance.playerName  = "路人甲";
            GlobalData.Instance.SaveplayerInfo();
        }
        setAndroidData(GlobalData.Instance.playerName);

        inputName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Gets the current activity from Unity's Android player class and calls a static Java method
    /// with it and the role name. The using blocks release the Java references when the call
    /// returns.
    /// </summary>
    public void setAndroidData(string roleName) {
        Debug.Log ("============go to android setdata=========");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject jo= jc.GetStatic<AndroidJavaObject>("currentActivity"))
        using (AndroidJavaClass jc1 = new AndroidJavaClass("com.snow.cn.sdk.demo.activity.VivoOfflineSdkImp")) {
            jc1.CallStatic("vivoSetData",jo,roleName);
        }
    }

    /// <summary>
    /// An empty field is ignored and the panel stays open. Otherwise the name is saved, the close
    /// animation starts and the name is sent to the Android side.
    /// </summary>
    public void SaveEditName() {
        if (editNameField.text.Length > 0) {
            GlobalData.Instance.playerName = editNameField.text;
            GlobalData.Instance.SaveplayerInfo();
            EditNameClose();
            setAndroidData(GlobalData.Instance.playerName);
        }
        else {
            
        }
        
    }

    /// <summary>
    /// Puts the dimming panel just under the name dialog and starts its Open animation.
    /// EditNameClose sets the end state that Update finishes.
    /// </summary>
    public void EditNameOpen() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingPanel.SetSiblingIndex(editName.GetSiblingIndex() - 1);
        settingTween = SettingTween.startNameTween;
        editName.gameObject.SetActive(true);
    }

    public void EditNameClose() {
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        settingTween = SettingTween.endNameTween;
    }
    #endregion
}
