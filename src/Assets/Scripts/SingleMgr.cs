/*
 * Declares the per-instance state of the SingleMgr Unity component: references to managers, scene
 * transforms, UI images and texts, sprites, animators and particle systems, plus timers, flags,
 * counters and collections. No methods appear here, so every value starts either from the
 * initializer written beside it or from the C# default (null, 0, false, zero vector). Private
 * fields, including those with no access modifier, are not serialized by Unity, so their
 * references cannot be wired in the Inspector and must be assigned from code before they are read.
 * Public fields marked HideInInspector stay reachable from other scripts while being hidden in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class SingleMgr : MonoBehaviour
{
    #region//参数定义
    /// <summary>
    /// Starts null and, being private without SerializeField, is never filled by the Inspector; any
    /// call through it before assignment throws NullReferenceException.
    /// </summary>
    private AudioMgr m_AudioMgr = null;
    /// <summary>
    /// HideInInspector only hides the field in the Inspector; the field stays public, so any script
    /// holding this component can read or replace the pool reference.
    /// </summary>
    [HideInInspector]
    public PoolMgr m_PoolMgr = null;			//内存池
    private Fighter fightMgr;
    /// <summary>
    /// The SingleMgr-qualified types here and below are nested inside SingleMgr, so they can reach
    /// its private members; each such type is held by exactly one field, and all of these start
    /// null until created.
    /// </summary>
    private SingleMgr.LevelResultOne levelResultOne;
    private SingleMgr.LevelResultTwo levelResultTwo;
    private bool isAPressed;
    private bool isDPressed;
    private bool isAPressedUp;
    private Animator aniOne;
    private Animator aniTwo;
    private SingleMgr.ResetOne resetOne;
    private SingleMgr.ResetTwo resetTwo;
    private Vector3 vec;
    private Vector3 cur_vec;
    private SingleMgr.ServingMgr servingMgr;
    private SingleMgr.FoodOneCookMgr foodOneCookMgr;
    private SingleMgr.FoodTwoCookMgr foodTwoCookMgr;
    private SingleMgr.FoodSpCookMgr foodSpCookMgr;
    private SingleMgr.OneBack oneBack;
    private SingleMgr.TwoBack twoBack;
    private SingleMgr.GoldAddTweenCtrl goldAddtweenCtrl;
    private SingleMgr.SpMgr spMgr;

    private float Fight_Time = 0;
    private float chopsticks_Fight_Time = 0;
    private Transform fight_Trans = null;
    private Transform ChopsticksOne = null;		//左边碗
    private Transform ChopsticksTwo = null; 	 	//右边碗
    private Transform iTems_One = null;
    private Transform iTems_Two = null;
    private Transform match = null;         //比赛读秒
    private Image redAvatar = null;
    private Text redName = null;
    private Image blueAvatar = null;
    private Text blueName = null;
    private bool isMatchOver = false;

    private float One_angleMove = 0f;       	//左碗转角
    private float Two_angleMove = 0f;       	//右碗转角

    private Transform pot = null;                //锅
    private float width_Items = 80;      						//食物之间的宽度
    private int grid_Num = 0;           					//格子数量
    /// <summary>
    /// Chop_One_T is public while its counterpart Chop_Two_T is private, so only the One value can
    /// be read or set from other scripts.
    /// </summary>
    [HideInInspector]
    public float Chop_One_T = 0f;          				//碗1的计时
    /// <summary>
    /// An explicit zero vector equals the Vector3 default, so dropping these initializers, here and
    /// for the throw targets further down, would not change the starting value.
    /// </summary>
    private Vector3 start_point_One = new Vector3(0,0,0);
    private bool isPush_One = true;    					  //碗1是否继续前进

    private float Chop_Two_T = 0f;          					//碗2的计时
    private Vector3 start_point_Two = new Vector3(0,0,0);

    private float Pot_Width = 0f;

    private float ChopOne_Loosen_Time = 0f;
    private bool isLoosenOneChop = false;

    private float ChopTwo_Loosen_Time = 0f;
    private bool isLoosenTwoChop = false;

    /// <summary>
    /// The default LayerMask value is 0, which selects no layers, so any physics query filtered by
    /// it matches nothing until a mask is assigned.
    /// </summary>
    private LayerMask m_FoodLayer;

    /// <summary>
    /// Keyed by Transform, so each scene object maps to at most one Food; Dictionary.Add with a key
    /// already present throws ArgumentException, so code adding a key that may exist must check
    /// ContainsKey or use the indexer.
    /// </summary>
    private Dictionary<Transform, Food> foodAlive_Dic = new Dictionary<Transform, Food>();
    private Dictionary<Transform, Food> foodRecyle_Dic = new Dictionary<Transform, Food>();

    /// <summary>
    /// These collections start empty rather than null, so Count is 0 and a foreach over them does
    /// nothing before anything is added.
    /// </summary>
    private List<Transform> m_foodItem = new List<Transform>();
    private List<Transform> m_MissItem = new List<Transform>();
    private List<Transform> m_PotAllGrid = new List<Transform>();
    private Dictionary<Transform, Food> currentFood = new Dictionary<Transform, Food> ();
    private List<int> currentFood_Num = new List<int> ();

    /// <summary>
    /// Maps each Transform to at most one PlayerThree, starting empty.
    /// </summary>
    private Dictionary<Transform, PlayerThree> fight_Dic = new Dictionary<Transform, PlayerThree> ();
   
    private List<Title> title_Dic = new List<Title> ();					//所有的称号（对手）
    [HideInInspector]
    public List<Level> level_Dic = new List<Level> ();					//所有的关卡（对手）
    [HideInInspector]
    public int currentLevel_ID = 0;
    private List<bool> isSpFoodAppear = new List<bool> ();

    private int value_10023 = 0;
    private int value_10024 = 0;
    private int value_10025 = 0;

    /// <summary>
    /// With no access modifier a field is private in C#; the same holds for the other unmarked
    /// fields such as pressA, background or uictrl.
    /// </summary>
    List<Chopsticks> chops = new List<Chopsticks>();

    [HideInInspector]
    public bool todoOther = false;

    #endregion

    private Transform m_Resluts = null;
    private Transform m_UI = null;
    private Transform LevelResultTransOne = null;
    private Transform LevelResultTransTwo = null;
    private Sprite chibao_Spr = null;
    private Sprite chiwan_Spr = null;

    /// <summary>
    /// fight is private, whereas isStartFight further down is public and hidden, so only the latter
    /// can be set from other scripts.
    /// </summary>
    private bool fight = false;

    bool pressA = false;
    bool pressS = false;
    bool pressD = false;
    bool pressW = false;
    bool isPressWRelease = false;

    Transform background = null;

    private List<int> unlockTitle = new List<int> ();
    private List<int> unlockAI = new List<int> ();
    private List<int> menuFood = new List<int> ();
    int curAllMenu = 0;

    #region//战力值
    UICtrl uictrl = null;

    private int currentLevel = 0;
    float AI_Degree = 0f;				//对手能力
    float player_Degree = 0f;			//玩家能力
    Transform myPercent = null;         //玩家获胜的概率
    Transform rivalPercent = null;      //对手获胜的概率
    Text myPercent_Txt = null;
    Text rivalPercent_Txt = null;
    Transform myName = null;
    Transform rivalName = null;
    Text myName_Txt = null;
    Text rivalName_Txt = null;

    private int level_gold_win = 0;				//关卡奖励金币
    private int level_gold_fail = 0;			//关卡奖励金币
    private int level_int_win = 0;					//关卡奖励实力值
    private int level_int_fail = 0;					//关卡奖励实力值
    [HideInInspector]
    public int Inarow = 0;						//连胜
    [HideInInspector]
    public int addGold = 0;				//获得的金币
    #endregion

    #region//碗

    private int now_food_Two = 0;//显示碗中的食物数量
    private bool now_One = false;//当前是不是可以显示碗中的食物数量
    private bool now_Two = false;
    private int now_food_One = 0;
    Transform bowen1 = null;
    Transform bowen2 = null;
    Vector3 One_origin;
    Vector3 Two_origin;
    #endregion

    #region//右上方的武功秘笈显示

    private GameObject unlockWindow;

    private Transform m_singleStartWindow = null;
    Text singleStartTheme_Txt;
    Text singleStartMenu_Txt;
    private Image singleStartRival_Img;
    private Text singleStartRivalName_Txt;
    Text singleStartRival_Txt;

    /// <summary>
    /// startMenu and startMenu_EatCount are plain lists while eatCount_Dic maps int to int; reading
    /// the dictionary indexer with a missing key throws KeyNotFoundException, so TryGetValue or
    /// ContainsKey is needed where a key may be absent.
    /// </summary>
    private List<int> startMenu = new List<int> ();
    private List<int> startMenu_EatCount = new List<int> ();
    private Dictionary<int, int> eatCount_Dic = new Dictionary<int, int> ();
    #endregion

    #region//combo、目标奖励数字、食物图片等
    /// <summary>
    /// Unlike combo_Spr below, these two public sprite lists start null rather than empty, so Add
    /// or indexing on them throws until a list is assigned.
    /// </summary>
    [HideInInspector]
    public List<Sprite> number_Spr = null;
    [HideInInspector]
    public List<Sprite> numberBig_Spr = null;
    List<Sprite> combo_Spr = new List<Sprite>();

    private Transform comboOne;
    private Transform comboTwo;
    private int combo_One = 0;
    private int combo_Two = 0;
    [HideInInspector]
    public int curPlayerGold = 0;
    #endregion

    #region//比赛前3秒倒数及暂停
    private Transform pause;
    [HideInInspector]
    public bool isPause = false;
    [HideInInspector]
    public float startTime = 4f;
    #endregion

    #region//假表现突出

    private Transform chopOne_One;          //碗1叉筷
    private Transform chopOne_Two;			//碗1叉筷
    private Transform chopTwo_One;          //碗2叉筷
    private Transform chopTwo_Two;			//碗2叉筷
    [HideInInspector]
    public Transform qipao;                 //气泡
    #endregion

    #region//动态效果
    private GameObject fuDong;				//浮动
    private GameObject fuDong2;				//浮动
    private Transform particle_NowOne;		//发光子弹
    private Transform particle_NowTwo;		//发光子弹
    Transform spEffect;

    /// <summary>
    /// These ParticleSystem fields start null, so Play or Stop on one before it is assigned throws
    /// NullReferenceException.
    /// </summary>
    ParticleSystem lvMy; //绿弹
    ParticleSystem heiMy;//黑弹
    ParticleSystem lvRival;//绿弹
    ParticleSystem heiRival;//黑弹
    ParticleSystem kinpika;//粉剑

    /// <summary>
    /// Starts empty, so indexing it fails until controllers are added.
    /// </summary>
    List<RuntimeAnimatorController> diveAnimation = new List<RuntimeAnimatorController>();
     
    GameObject foodInPot;
    #endregion

    #region//锅
    private bool missTip = false;
    #endregion

    #region//表情
    Sprite dese;
    Sprite deyi;
    Sprite kaixin;
    Sprite kuqi;
    Sprite shengqi;
    Sprite tu;
    Sprite mengbi;

    Sprite deseMy;
    Sprite deyiMy;
    Sprite kaixinMy;
    Sprite kuqiMy;
    Sprite shengqiMy;
    Sprite tuMy;
    Sprite mengbiMy;

    Sprite kong;
    #endregion

    #region//状态条
    private Transform fuzhuxian;

    //左右状态
    private bool isTwoEmpty = false;
    /// <summary>
    /// twoEmptyTimer starts at 0 against twoEmptyTime at 1; the same pairing of a Timer at 0 with a
    /// Time at 1 repeats for both level result pairs below and for emptyPauseTimer and
    /// emptyPauseTime at the end.
    /// </summary>
    private float twoEmptyTime = 1f;
    private float twoEmptyTimer = 0f;

    private Transform switchMainMy;
    private Image switchMy;
    private Text switchMyNum;

    private Transform switchMainRival;
    private Image switchRival;
    private Text switchRivalNum;
    
    float levelResultOneTimer = 0f;
    float levelResultOneTime = 1f;

    float levelResultTwoTimer = 0f;
    float levelResultTwoTime = 1f;
    #endregion

    #region//快速模式下的左右手按键UI
    private Button btnA;
    private Button btnD;
    private Button btnW;
    private Button btnS;
    private bool isWPressed = false;
    private bool isDPressedUp = false;

    private Transform wasd;
    #endregion

    #region//零部件
    GameObject moveFood = null;  //移动的食物
    private bool isResetOne = false;
    private float resetOneTimer = 0f;

    private float resetTwoTimer = 0f;

    /// <summary>
    /// Both speeds start at 80, the same value as width_Items, and are separate fields, so either
    /// can change without affecting the other.
    /// </summary>
    float speed_One_move = 80;
    float speed_Two_move = 80;

    #region//通知板中的UI
    Transform stopOne;
    Transform stopTwo;
    float alpha_StopOne = 1f;
    float alpha_StopTwo = 1f;
    bool isOneReachLimit = false;
    bool isTwoReachLimit = false;
    #endregion

    #endregion

    #region//结算界面

    private bool isGetTipChance = false;
    private bool isresults = false;
    private bool winOne = false;
    private bool showResults = false;
    bool jiaquOne = false;
    bool jiaquTwo = false;
    #endregion

    /// <summary>
    /// EatChopOne is public but EatChopTwo is private, so only the One side can be set from other
    /// scripts.
    /// </summary>
    [HideInInspector]
    public bool EatChopOne = false;
    private float eatOneTime = 0f;
    private float oneEular = 0f;
    private bool EatChopTwo = false;
    private float eatTwoTime = 0f;
    private float twoEular = 0f;
    private bool isCookingOne = false;
    private bool isCookingTwo = false;
    private bool isCookingSp = false;
    /// <summary>
    /// From isLevelChange through isCountDown_Zero every flag starts true; every other bool in this
    /// block starts false.
    /// </summary>
    private bool isLevelChange = true;
    private bool isChopOneMoving = true;
    private bool isChopTwoMoving = true;
    private bool isPlayOneHot = true;
    private bool isPlayTwoHot = true;
    /// <summary>
    /// One flag per countdown step, named Three down to Zero; they are separate fields, so
    /// restoring the starting state means setting all four back to true.
    /// </summary>
    private bool isCountDown_Three = true;
    private bool isCountDown_Two = true;
    private bool isCountDown_One = true;
    private bool isCountDown_Zero = true;
    private bool EatSpOne = false;
    private bool EatSpTwo = false;
    private bool isOneThrow = false;
    private bool isTwoThrow = false;
    private bool isThrowFood_One = false;
    private bool isThrowFood_Two = false;
    private bool isCreateThrowOne = false;
    private bool isCreateThrowTwo = false;
    private bool isActiveThrow_One = false;
    private bool isActiveThrow_Two = false;
    private Transform throwFoodOne = null;
    private Transform throwFoodTwo = null;
    private float throwOneTimer = 0f;
    private float throwTwoTimer = 0f;
    private bool isResetThrow_One = false;
    private bool isResetThrow_Two = false;
    private bool isGetSpMiss_One = false;
    private bool isGetSpMiss_Two = false;
    private int SpMissValue_One = 0;
    private int SpMissValue_Two = 0;
    private Vector3 throwTarget_One = new Vector3(0,0,0);
    private Vector3 throwTarget_Two = new Vector3(0,0,0);

    #region//AI碗
    private bool OneBeatk = false;
    private bool TwoBeatk = false;

    private bool AI_Push = false;
    List<Transform> prefer_Food = new List<Transform> ();       //喜欢的食物
    Transform cur_food = null;
    float AI_push_Speed = 0.01f;
    int missValue = 0;              //预估击中值
    int missBaseValue = 0;          //参考值	
    bool isGetMissValue = false;        //预估结束
    bool isGetTargetPos = false;        //获取目标点

    bool isAIPushRelease = false;  //AI挥舞结束
    List<int> missGrid_Num = new List<int>();
    int missGridNum = 0;
    #endregion

    #region//打假表现
    private Transform fire;
    float Fight_move = 0;
    bool fight_init = false;
    Vector3 fight_pos_Two = new Vector3(0,0,0);         //初始位置
    Vector3 fight_pos_One = new Vector3(0,0,0);         //初始位置
    bool isPlayPart = false;
    bool fight_push = false;
    bool isGetDis = false;
    int ranDis = 0;
    /// <summary>
    /// The four target vectors hold two values mirrored on x, the One entries at x = -50 and the
    /// Two entries at x = 50, all at y = 5; chopTwo repeats chopOne's pair exactly.
    /// </summary>
    Vector3 chopOne_One_targetVec = new Vector3(-50,5,0);
    Vector3 chopOne_Two_targetVec = new Vector3(50,5,0);
    Vector3 chopTwo_One_targetVec = new Vector3(-50,5,0);
    Vector3 chopTwo_Two_targetVec = new Vector3(50,5,0);

    bool isPlaySpark = true;

    [HideInInspector]
    public bool isStartFight = false;
    #endregion

    #region//开火烹饪
    List<int> curUnlockFood = new List<int> ();
    
    /// <summary>
    /// Cook times and timers all start at 0, so a check of timer &gt;= time would already be true
    /// before real times are set.
    /// </summary>
    private float foodOneCookTime = 0f;                     //普通烹饪时间
    private float foodTwoCookTime = 0f;
    private float foodOneCookTimer = 0f;
    private float foodTwoCookTimer = 0f;

    private float foodOneCookBadTime = 0f;                  //烹饪坏掉时间
    private float foodTwoCookBadTime = 0f;
    /// <summary>
    /// The ordinary cook-bad timers and alpha values are lists, one float per entry, whereas the Sp
    /// counterparts below are single floats; any index into these lists must stay below Count,
    /// which starts at 0.
    /// </summary>
    private List<float> foodOneCookBadTimer = new List<float>();
    private List<float> foodTwoCookBadTimer = new List<float>();

    List<float> foodOne_Alpha = new List<float> ();
    List<float> foodTwo_Alpha = new List<float> ();

    private float foodSpCookTime = 0f;                 //特殊烹饪时间
    private float foodSpCookTimer = 0f;
    private float foodSpCookBadTime = 0f;              //特殊烹饪损坏时间
    private float foodSpCookBadTimer = 0f;
    float foodSp_Alpha = 1f;

    Transform foodSp = null;           //必胜食物滴
    private int foodSp_Num = 0;
    List<int> ranNum = new List<int>();
    int advantageGrid = 0;

    /// <summary>
    /// Transform lists and int lists are declared in pairs; nothing in their types ties element i
    /// of one to element i of the other, so code pairing them must add to and remove from both
    /// together.
    /// </summary>
    List<Transform> foodOne = new List<Transform>();
    List<int> foodOne_Num = new List<int>();
    List<Transform> foodTwo = new List<Transform>();
    List<int> foodTwo_Num = new List<int>();

    /// <summary>
    /// Another Transform-keyed Food map, starting empty, with the same duplicate-key rule as the
    /// maps above.
    /// </summary>
    Dictionary<Transform, Food> curCookFood = new Dictionary<Transform, Food>();
    #endregion

    #region//出菜
    private float servingFoodTimer = 0f;
    /// <summary>
    /// servingFoodTimerEnd, at 0.5, is the only numeric serving value with a nonzero start;
    /// isFirstServing and isServing both start true.
    /// </summary>
    private float servingFoodTimerEnd = 0.5f;                //出菜时间
    private Transform servingTime;
    private Text servingTime_Txt;
    int fillingValue = 0;
    List<int> foodSelect = new List<int>();
    bool isFirstServing = true;
    bool isServing = true;
    int curServingCount = 0;
    int spValue = 0;
    #endregion

    #region //动弹食物
    /// <summary>
    /// The move lists start empty, the flags false and moveFood_Num and targetGrid_Num at 0, so
    /// before they are set those two numbers cannot be told apart from a real index 0.
    /// </summary>
    List<int> ranMoveGrid = new List<int>();    //食物移动目标格子
    bool isSetParent = false;
    Transform moveFoodClo = null;                       //移动的食物
    bool isFoodMove = false;                                //锅开始动弹
    bool isGetMoveFood = false;                         //取到了要动的食物
    bool getMove = false;                                   //收到计时器转来的移动信号，开始创造移动食物
    int moveFood_Num = 0;                               //移动食物类型

    List<int> targetGrid_List = new List<int>();        //目标格子List
    int targetGrid_Num = 0;                               //目标格子

    Transform moveFood_Trans = null;                    //移动食物Trans
    Food moveFood_Food = null;                          //移动食物Food
    #endregion

    #region//浮动退回效果
    float selectTime = 0f;                                          //0秒变红
    float selectTimer = 2f;                                              //2秒后取消变红

    int hitChance;                                                          //（1~10）几成概率选择错误
    bool isGetHit;                                                          //是否得到食物成功
    bool isHit = false;                                                 //碗错误选择
    int beatValue = 0;                                              //挥舞最大值

    float backTimer = 0;
    float backTime = 0.05f;                                            //回退间隔
    bool isOneBeBack = false;                                       //碗是否执行回退
    bool isTwoBeBack = false;                                       //碗是否执行回退
    #endregion
    
    #region//解锁食物&称号界面
    Image UnlockWin_Img = null;       //解锁界面图标
    Text UnlockWin_Txt = null;        //解锁界面文字
    Transform parent_Unlock = null;
    #endregion
    Sprite point = null;//循环点
    [HideInInspector]
    public Transform countdown;

    #region//开始界面

    Transform singleStartBackground = null;
    Transform myDegree = null;
    Transform rivalDegree = null;
    [HideInInspector]
    public Slider myDegreeBar = null;
    [HideInInspector]
    public Slider rivalDegreeBar = null;
    #endregion

    /// <summary>
    /// defaultPos starts at x = 110 and victoryDefaultPos below at x = -65, both with y and z at 0.
    /// </summary>
    Vector3 defaultPos = new Vector3(110,0,0);
    Transform gold = null;
    Animator goldAnima = null;
    Transform goldNumber0 = null;
    Transform goldNumber1 = null;
    Transform goldNumber2 = null;
    Transform goldNumber3 = null;
    Transform goldNumber4 = null;
    /// <summary>
    /// Five score ints sit beside five transforms goldNumber0 to goldNumber4, and the victory block
    /// below has three of each; all scores start at 0.
    /// </summary>
    int gold_Score1 = 0;
    int gold_Score10 = 0;
    int gold_Score100 = 0;
    int gold_Score1000 = 0;
    int gold_Score10000 = 0;

    Vector3 victoryDefaultPos = new Vector3(-65,0,0);
    Transform victory = null;
    Transform victoryNumber0 = null;
    Transform victoryNumber1 = null;
    Transform victoryNumber2 = null;
    int victory_Score1 = 0;
    int victory_Score10 = 0;
    int victory_Score100 = 0;

    /// <summary>
    /// Each of these three Timer and Time pairs starts with both values at 0, unlike the pairs
    /// above whose Time starts at 1.
    /// </summary>
    float havocTimer = 0f;
    float havocTime = 0f;
    float vomitTimer = 0f;
    float vomitTime = 0f;
    float changeTimer = 0f;
    float changeTime = 0f;
    bool isRivalEatsp = false;
    bool isMyEatsp = false;
    bool isChange = false;              //走相反的逻辑


    bool isEmpty = false;
    float emptyPauseTime = 1f;
    float emptyPauseTimer = 0f;
}
