/*
 * Declares the state of the partial Unity component LayOutCtrl: scene transforms, UI images,
 * texts, sliders, buttons, sprites, particle systems and animators, plus timers, counters and
 * flags. Most of it comes in mirrored sets for two sides (One/Two, red/blue, My/Rival, and a _2P
 * copy of the input state), so a change on one side usually has a twin on the other. The only code
 * here is the field initializers and the empty constructor, which fix every starting value.
 * Private references start null and collections start empty, so they must be filled before
 * anything dereferences or indexes them.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Private fields without SerializeField are not serialized by Unity, so these references stay
    /// null until code assigns them at run time.
    /// </summary>
    private LevelResultOne levelResultOne;
    private LevelResultTwo levelResultTwo;

    private bool isAPressed;
    private bool isDPressed;
    private bool isAPressedUp;
    private bool isAPressed_2P;
    private bool isDPressed_2P;
    private bool isAPressedUp_2P;

    private Animator aniOne;
    private Animator aniTwo;

    private ResetOne resetOne;
    private ResetTwo resetTwo;
    private ServingMgr servingMgr;
    private FoodOneCookMgr foodOneCookMgr;
    private FoodTwoCookMgr foodTwoCookMgr;
    private FoodSpCookMgr foodSpCookMgr;
    private OneBack oneBack;
    private TwoBack twoBack;
    private SpMgr spMgr;

    private AudioMgr m_AudioMgr = null;
    private PoolMgr m_PoolMgr = null;

    /// <summary>
    /// Both fight timers start at 0 rather than at a limit. Nothing in this class gives them a
    /// duration.
    /// </summary>
    private float Fight_Time = 0;
    private float chopsticks_Fight_Time = 0;
    //筷子打架腾空
    private Transform fight_Trans = null;
    private Fighter fightMgr = null;

    //选菜之后玩家头像
    private Transform match = null;
    private Image redAvatar = null;
    private Text redName = null;
    private Image blueAvatar = null;
    private Text blueName = null;
    private Image redReady = null;
    private Image blueReady = null;
    private Sprite ready = null;
    private Sprite notReady = null;

    private bool isRedSelect = false;
    private bool isBlueSelect = false;

    private int redId = 0;
    private int blueId = 0;

    /// <summary>
    /// Public fields marked HideInInspector are hidden in the Inspector but still serialized. A
    /// value saved in a scene or prefab therefore replaces the 0 initializer when the component
    /// loads. This holds for every public HideInInspector field below.
    /// </summary>
    [HideInInspector]
    public int redChopId = 0;
    [HideInInspector]
    public int blueChopId = 0;

    /// <summary>
    /// Each line that declares several fields with commas sets up one side-One field and its
    /// side-Two twin, and both get the same start value.
    /// </summary>
    private Transform ChopsticksOne = null, ChopsticksTwo = null;
    private Transform iTems_One = null, iTems_Two = null;
    private float One_angleMove = 0, Two_angleMove = 0;
    private Transform pot = null;
    /// <summary>
    /// width_Items is the only item measure with a nonzero start value (80). grid_Num and Pot_Width
    /// start at 0, so any division by them before they are assigned would be a division by zero.
    /// </summary>
    private float width_Items = 80f;
    private int grid_Num = 0;
    private float Chop_One_T = 0;
    /// <summary>
    /// Explicitly set to the origin, the same value as the Vector3 default.
    /// </summary>
    private Vector3 start_point_One = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Unlike most flags in this class, isPush_One and isPush_Two start true.
    /// </summary>
    private bool isPush_One = true;
    private float Chop_Two_T = 0;
    private Vector3 start_point_Two = new Vector3(0f, 0f, 0f);
    private bool isPush_Two = true;
    private float Pot_Width = 0;

    private float ChopOne_Loosen_Time = 0;
    private bool isLoosenOneChop = false;

    private float ChopTwo_Loosen_Time = 0;
    private bool isLoosenTwoChop = false;


    //================================================================================
    private Dictionary<Transform, Food> foodRecyle = new Dictionary<Transform, Food>();
    /// <summary>
    /// Plain C# lists and dictionaries are not serialized here, so all of them start empty on every
    /// load.
    /// </summary>
    private List<Transform> m_foodItem = new List<Transform>();
    private List<Vector3> m_foodItemPos = new List<Vector3>();

    //当前食物中对应的菜谱食物
    private Dictionary<Transform, Food> currentFood = new Dictionary<Transform, Food>();
    private List<int> currentFood_Num = new List<int>();
    //当前关卡对应的菜谱
    private List<int> menuFood = new List<int>();
    private int curAllMenu = 0;

    /// <summary>
    /// This field is public and not hidden. If Title is a serializable type, Unity shows it in the
    /// Inspector and loads saved entries over the empty initializer.
    /// </summary>
    public List<Title> title_Dic = new List<Title>();


    List<Chopsticks> chops = new List<Chopsticks>();

    List<int> unlockTitle = new List<int>();

    /// <summary>
    /// 角度向量
    /// </summary>
    private Vector3 One_origin = new Vector3(0f, 0f, 0f), Two_origin = new Vector3(0f, 0f, 0f);

    private float OneDegree = 0;
    private float TwoDegree = 0;

    private Transform myPercent = null, rivalPercent = null;
    private Text myPercent_Txt = null, rivalPercent_Txt = null;

    //是否与UI发生碰撞
    LayerMask m_FoodLayer;

    /// <summary>
    /// A LayerMask defaults to 0, which selects no layers. A physics query that uses ChopOne,
    /// ChopTwo or m_FoodLayer before they are assigned matches nothing.
    /// </summary>
    LayerMask ChopOne, ChopTwo;
    //背景
    private Transform background = null;

    private Transform LevelResultTransOne = null, LevelResultTransTwo = null;

    private Sprite chibao_Spr = null, chiwan_Spr = null;              //吃饱吃完装碗表情

    //双方情绪动画状态---------------------------------------------------------------
    [HideInInspector]
    public bool todoOther = false;

    //是否在结算
    bool fight = false;
    private Transform chopOne_One = null, chopOne_Two = null,
        chopTwo_One = null, chopTwo_Two = null;

    private int now_food_Two = 0;

    private bool now_One = false, now_Two = false;

    private int now_food_One = 0;

    //--------

    Transform bowen1 = null, bowen2 = null;


    bool pressA = false, pressS = false, pressD = false, pressW = false;
    //判断WS按键从按下抬起的过程,用于获取碗的引用用于磕碰
    bool isPressWRelease = false;

    bool pressLeft = false, pressDown = false, pressRight = false, pressUp = false;
    //判断UO按键从按下抬起的过程,用于获取碗的引用用于磕碰
    bool isPressUpRelease = false;

    UICtrl uictrl = null;
    //输入框
    Transform m_TwoPlayerStartWindow = null;
    Text startTheme_Txt = null;
    Text startMenu_Txt = null;
    List<string> startMenu = new List<string>();

    /// <summary>
    ///游戏开始倒计数数字 
    /// </summary>
    [HideInInspector]
    public List<Sprite> number_Spr = null;
    /// <summary>
    /// Like number_Spr, this list starts null in code but is serialized, so loaded data can replace
    /// the null.
    /// </summary>
    [HideInInspector]
    public List<Sprite> numberBig_Spr = null;

    [HideInInspector]
    public bool isPause = false;


    Transform pause = null;

    /// <summary>
    /// The countdown length starts at 3. Because the field is serialized, a saved value overrides
    /// it.
    /// </summary>
    [HideInInspector]
    public float startTime = 3f;

    [HideInInspector]
    public Transform qipao = null;

    GameObject fuDong = null;
    GameObject fuDong2 = null;

    Transform spEffect = null;

    ParticleSystem lvMy = null, heiMy = null;

    ParticleSystem lvRival = null, heiRival = null;


    Transform particle_NowOne = null, particle_NowTwo = null;

    private List<RuntimeAnimatorController> diveAnimation = new List<RuntimeAnimatorController>();
    GameObject foodInPot = null;
    bool missTip = false;

    Sprite dese = null, deyi = null, kaixin = null, kuqi = null, shengqi = null, tu = null, mengbi = null;
    Sprite deseMy = null, deyiMy = null, kaixinMy = null, kuqiMy = null, shengqiMy = null, tuMy = null, mengbiMy = null;

    //------------------------------------------------


    GameObject moveFood = null;

    Transform switchMainMy = null;
    Image switchMy = null;
    Text switchMyNum = null;

    Transform switchMainRival = null;
    Image switchRival = null;
    Text switchRivalNum = null;

    /// <summary>
    /// Each result pair starts with its Timer at 0 and its Time at 1.
    /// </summary>
    float levelResultOneTimer = 0, levelResultOneTime = 1;
    float levelResultTwoTimer = 0, levelResultTwoTime = 1;

    private Button btnA = null, btnD = null, btnW = null;
    //W是否按下
    private bool isWPressed = false;
    //D是否弹起
    private bool isDPressedUp = false;

    Transform wasd = null;

    ////-----------------------------------------------------------------
    private Button btnA_2P = null, btnD_2P = null, btnW_2P = null;
    Transform wasd_2P = null;
    //W是否按下
    private bool isWPressed_2P = false;
    //D是否弹起
    private bool isDPressedUp_2P = false;
    //======================================
    private Transform stopOne = null, stopTwo = null;

    private float alpha_StopOne = 1f, alpha_StopTwo = 1f;

    //1P数量是否冒出红线
    private bool isOneReachLimit = false;
    //2P数量是否冒出红线
    private bool isTwoReachLimit = false;

    private bool isGetTipChance = false;


    //--------------------- 连击 ------------------------
    private int combo_One = 0;
    private int combo_Two = 0;

    private List<Sprite> combo_Spr = new List<Sprite>();

    private Transform comboOne = null;
    private Transform comboTwo = null;

    //--------------- GameOver -------------------------

    Transform m_GameOver = null;
    Transform m_UI = null;

    [HideInInspector]
    public int vectory_One = 0;
    [HideInInspector]
    public int vectory_Two = 0;


    private bool isShowResult = false;

    private bool winOne = false;

    //-------------------筷子----------------------

    private bool jiaquOne = false, jiaquTwo = false;
    private bool OneBeatk = false;
    private bool TwoBeatk = false;

    private bool EatChopOne = false;
    private float eatOneTime = 0, oneEular = 0;

    private bool EatChopTwo = false;
    private float eatTwoTime = 0, twoEular = 0;

    private bool EatSpOne = false, EatSpTwo = false;

    private bool isCookingOne = false, isCookingTwo = false, isCookingSp = false;

    private bool isLevelChange = true;
    private bool isChopOneMoving = true, isChopTwoMoving = true;
    private bool isPlayOneHot = true, isPlayTwoHot = true;

    /// <summary>
    /// All four countdown flags start true, one for each step from three down to zero.
    /// </summary>
    private bool isCountDown_Three = true, isCountDown_Two = true, isCountDown_One = true, isCountDown_Zero = true;

    private bool isOneThrow = false, isTwoThrow = false;

    private bool isThrowFood_One = false, isThrowFood_Two = false;

    private bool isCreateThrowOne = false, isCreateThrowTwo = false;
    private Transform throwFoodOne = null, throwFoodTwo = null;
    private bool isActiveThrow_One = false, isActiveThrow_Two = false;
    private float throwOneTimer = 0, throwTwoTimer = 0;
    private bool isResetThrow_One = false, isResetThrow_Two = false;

    private bool isGetSpMiss = false;
    private bool isGetSpMiss_Two = false;

    private int SpMissValue_One = 0, SpMissValue_Two = 0;
    private Vector3 throwTarget = new Vector3(0, 0, 0), throwTarget_Two = new Vector3(0, 0, 0);
    private float redSelectTimer = 0, blueSelectTimer = 0;

    private bool isResetOne = false, isResetTwo = false;
    private float resetOneTimer = 0, resetTwoTimer = 0;

    //自动往前推进的速度
    private float speed_One_move = 80f, speed_Two_move = 80f;

    //ai是否可以直接进食推
    private bool AI_Push = false;

    //判断当前关卡
    private int currentLevel = 0;

    private List<int> curUnlockFood = new List<int>();


    //------------------烹饪计时--------------------
    private float foodOneCookTime = 0, foodTwoCookTime = 0, foodSpCookTime = 0;
    private float foodOneCookTimer = 0, foodTwoCookTimer = 0, foodSpCookTimer = 0;

    private float foodOneCookBadTime = 0, foodTwoCookBadTime = 0, foodSpCookBadTime = 0;
    /// <summary>
    /// The cooking state for stoves One and Two is held in lists (bad-timers, alphas, transforms
    /// and numbers). The special stove keeps single values instead, which matches its single foodSp
    /// Transform and foodSp_Num.
    /// </summary>
    private List<float> foodOneCookBadTimer = new List<float>();
    private float foodSpCookBadTimer = 0;
    private List<float> foodTwoCookBadTimer = new List<float>();

    List<float> foodOne_Alpha = new List<float>(), foodTwo_Alpha = new List<float>();
    /// <summary>
    /// Starts fully opaque (1), in line with alpha_StopOne and alpha_StopTwo.
    /// </summary>
    float foodSp_Alpha = 1;

    //正在当前炉子上菜
    List<Transform> foodOne = new List<Transform>();
    List<int> foodOne_Num = new List<int>();
    List<Transform> foodTwo = new List<Transform>();
    List<int> foodTwo_Num = new List<int>();

    Transform foodSp = null;
    int foodSp_Num = 0;

    /// <summary>
    /// 当前食物中所有正在炉子上的菜谱食物
    /// </summary>
    Dictionary<Transform, Food> curCookFood = new Dictionary<Transform, Food>();

    //-------------------------------
    private float servingFoodTimer = 0, servingFoodTimerEnd = 1;
    private Transform servingTime = null;
    private Text servingTime_Txt = null;
    private int fillingValue = 0;

    //--------------------出菜--------------
    List<int> foodSelect = new List<int>();
    List<int> ranNum = new List<int>();
    /// <summary>
    /// The serving flags start true, unlike most other flags, which start false.
    /// </summary>
    bool isFirstServing = true, isServing = true;


    //---------------------重击 -------------
    bool isSpecial = false;

    int spValue = 0;

    List<int> ranMoveGrid = new List<int>();

    //-------------------------------
    bool isSetParent = false;
    Transform moveFoodClo = null;
    bool isFoodMove = false;
    bool isGetMoveFood = false;
    bool getMove = false;
    int moveFood_Num = 0;
    List<int> targetGrid_List = new List<int>();
    int targetGrid_Num = 0;
    Transform moveFood_Trans = null;
    Food moveFood_Food = null;



    //----------------onehit  -------------
    private float selectTime = 0, selectTimer = 2f;
    private int hitChance = 0;
    bool isGetHit = false;
    bool isHit = false;
    Transform fire = null;

    //自动推筷子速度
    private float AI_push_Speed = 0.02f;

   
    private float Fight_move = 0;
    bool fight_init = false;
    //受击筷子复原的位置
    Vector3 fight_pos_Two = new Vector3(0, 0, 0), fight_pos_One = new Vector3(0, 0, 0);



    //筷子夹火花
    bool isPlayPart = false;
    //随机判断筷子该在哪一边
    bool isGetDis = false;

    int ranDis = 0;

    /// <summary>
    /// Within each chopstick pair the two sticks mirror each other across x (-50 and +50) at the
    /// same height of 5. Both pairs use identical vectors, so changing one side's spread alone
    /// makes the sides differ.
    /// </summary>
    Vector3 chopOne_One_targetVec = new Vector3(-50f, 5, 0),
            chopOne_Two_targetVec = new Vector3(50f, 5, 0),
            chopTwo_One_targetVec = new Vector3(-50f, 5, 0),
            chopTwo_Two_targetVec = new Vector3(50f, 5, 0);

    bool isPlaySpark = true;

    [HideInInspector]
    public bool isStartFight = false;

    //boss打死玩家时间
    private float backTimer = 0;
    /// <summary>
    /// backTime is 0.5, with its timer starting at 0.
    /// </summary>
    private float backTime = 0.5f;

    //元素是否爆炸后被击飞 
    private bool isOneBeBack = false, isTwoBeBack = false;

    [HideInInspector]
    public Transform countdown = null;

    private Transform redDegree = null, blueDegree = null;
    [HideInInspector]
    public Slider redDegreeBar = null;
    [HideInInspector]
    public Slider blueDegreeBar = null;

    /// <summary>
    /// The victory default position sits 65 units left of the origin on x.
    /// </summary>
    private Vector3 victoryDefaultPos = new Vector3(-65, 0, 0);
    private Transform redVictory = null,
        redVictoryNumber0 = null,
        redVictoryNumber1 = null,
        redVictoryNumber2 = null;

    /// <summary>
    /// Three integer fields sit beside three number transforms for each side, and all of them start
    /// at 0.
    /// </summary>
    private int redVictory_Score1 = 0;
    private int redVictory_Score10 = 0;
    private int redVictory_Score100 = 0;

    private Transform blueVictory = null,
        blueVictoryNumber0 = null,
        blueVictoryNumber1 = null,
        blueVictoryNumber2 = null;

    private int blueVictory_Score1 = 0;
    private int blueVictory_Score10 = 0;
    private int blueVictory_Score100 = 0;

    //不是ai随机选择永久添加Buff 
    private float havocTimer = 0;
    /// <summary>
    /// The havoc, vomit and change pairs both start at 0 on each side of the pair. None of them has
    /// a nonzero limit in this class.
    /// </summary>
    private float havocTime = 0;

    //混乱呕吐特效的计时器-------------------------------
    private float vomitTimer = 0;
    private float vomitTime = 0;

    //握持状态会改变计时器-------------------------------
    private float changeTimer = 0;
    private float changeTime = 0;

    private bool isRivalEatsp = false;
    private bool isMyEatsp = false;

    //改变握持状态否则不会改变
    private bool isChange = false;
    //锅中没有菜时切换到底部
    private bool isOneEmpty = false;
    //锅中没有菜时上升前的暂停时间
    private float emptyOnePauseTime = 1;
    /// <summary>
    /// Each empty-pot pause pair starts with its pause length at 1 and its timer at 0. The Two pair
    /// repeats the same values.
    /// </summary>
    private float emptyOnePauseTimer = 0;

    private bool isTwoEmpty = false;
    private float emptyTwoPauseTime = 1;
    private float emptyTwoPauseTimer = 0;

    /// <summary>
    /// Unity creates MonoBehaviours itself rather than through new. This constructor has an empty
    /// body, so all starting state comes from the field initializers, which run before it, and from
    /// any serialized data Unity applies afterwards.
    /// </summary>
    public LayOutCtrl()
    {
    }
}
