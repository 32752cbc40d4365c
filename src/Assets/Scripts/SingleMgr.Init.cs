/*
 * Sets up a single-player round against an AI rival on a Unity UI canvas. Awake runs once and
 * caches child Transforms, components, sprites, prefabs and settings by fixed names under this
 * object, its parent and the parent's UI node. OnEnable hands straight to InitAI, which is public,
 * so a new rival and round can also start without disabling the object. InitAI first loads the
 * current level's title, rival and food set and rebuilds the pot. It then resets the chopstick
 * transforms, state machines, match data and screen, and calls StartRivalInvoke only once
 * everything is in its starting state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class SingleMgr : MonoBehaviour
{
    #region 初始化
    /// <summary>
    /// Find returns null for an absent child and GetComponent for an absent component, so the
    /// chained lookups below throw at once; every name must match the scene hierarchy.
    /// </summary>
    void Awake()
    {
        //画布上的管理器
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();
        m_PoolMgr = transform.parent.GetComponent<PoolMgr>();
        m_UI = transform.parent.Find("UI");
        uictrl = m_UI.GetComponent<UICtrl>();
        // m_Resluts is the SingleGameover panel and parent_Unlock is the UnlockTrans node, both
        // under UI; InitAI hides the results panel at the start of each round.
        m_Resluts = m_UI.Find("SingleGameover");
        pause = m_UI.Find("Pause");
        parent_Unlock = m_UI.Find("UnlockTrans");
        fight_Trans = transform.parent.Find("Fight");
        fightMgr = fight_Trans.GetComponent<Fighter>();

        //锅与筷子
        pot = transform.Find("Pot");
        // The pot width is read once from the RectTransform and is not refreshed if the pot is
        // resized later.
        Pot_Width = pot.GetComponent<RectTransform>().rect.width;
        ChopsticksOne = transform.Find("ChopsticksOne");
        ChopsticksTwo = transform.Find("ChopsticksTwo");
        // World origins are captured before any movement; InitAI moves both chopsticks back to
        // them every round.
        One_origin = ChopsticksOne.position;
        Two_origin = ChopsticksTwo.position;
        iTems_One = ChopsticksOne.Find("iTems_One");
        iTems_Two = ChopsticksTwo.Find("iTems_Two");
        aniOne = ChopsticksOne.GetComponent<Animator>();
        aniTwo = ChopsticksTwo.GetComponent<Animator>();
        chopOne_One = ChopsticksOne.Find("One");
        chopOne_Two = ChopsticksOne.Find("Two");
        chopTwo_One = ChopsticksTwo.Find("One");
        chopTwo_Two = ChopsticksTwo.Find("Two");
        // Fuzhuxian is a child of the player's chopsticks, so it moves with them; InitAI shows it
        // only for low single-player counts.
        fuzhuxian = ChopsticksOne.Find("Fuzhuxian");

        //匹配与开始界面
        match = transform.Find("Match");
        // Only the blue side has avatar and name fields here; InitAI writes the player's name to
        // myName_Txt from GlobalData.
        blueAvatar = match.Find("BlueAvatar").GetComponent<Image>();
        blueName = match.Find("BlueName").GetComponent<Text>();
        m_singleStartWindow = transform.Find("SingleStartWindow");
        singleStartTheme_Txt = m_singleStartWindow.Find("Theme").GetComponent<Text>();
        singleStartMenu_Txt = m_singleStartWindow.Find("Menu").GetComponent<Text>();
        singleStartRival_Img = m_singleStartWindow.Find("RivalImage").GetComponent<Image>();
        singleStartRivalName_Txt = m_singleStartWindow.Find("RivalName").GetComponent<Text>();
        singleStartRival_Txt = m_singleStartWindow.Find("RivalText").GetComponent<Text>();
        singleStartBackground = transform.Find("SingleStartBackground");
        countdown = transform.Find("Countdown");

        //状态条
        myDegree = transform.Find("MyDegree");
        rivalDegree = transform.Find("RivalDegree");
        myDegreeBar = myDegree.Find("Slider").GetComponent<Slider>();
        rivalDegreeBar = rivalDegree.Find("Slider").GetComponent<Slider>();
        myPercent = transform.Find("MyPercent");
        rivalPercent = transform.Find("RivalPercent");
        myPercent_Txt = myPercent.GetComponent<Text>();
        rivalPercent_Txt = rivalPercent.GetComponent<Text>();
        myName = transform.Find("MyName");
        rivalName = transform.Find("RivalName");
        myName_Txt = myName.GetComponent<Text>();
        rivalName_Txt = rivalName.GetComponent<Text>();
        comboOne = transform.Find("ComboOne");
        comboTwo = transform.Find("ComboTwo");
        servingTime = transform.Find("ServingTime");
        servingTime_Txt = servingTime.Find("Text").GetComponent<Text>();
        qipao = transform.Find("Qipao");
        LevelResultTransOne = transform.Find("LevelResultOne");
        LevelResultTransTwo = transform.Find("LevelResultTwo");
        switchMainMy = transform.Find("SwitchMy");
        switchMy = switchMainMy.Find("Image").GetComponent<Image>();
        switchMyNum = switchMainMy.Find("Num").GetComponent<Text>();
        switchMainRival = transform.Find("SwitchRival");
        switchRival = switchMainRival.Find("Image").GetComponent<Image>();
        switchRivalNum = switchMainRival.Find("Num").GetComponent<Text>();
        stopOne = transform.Find("StopOne");
        stopTwo = transform.Find("StopTwo");

        //金币与连胜
        gold = transform.Find("Gold");
        goldAnima = gold.GetComponent<Animator>();
        // The gold node has five image slots, Image0 to Image4, and the victory node has three.
        goldNumber0 = gold.Find("Image0");
        goldNumber1 = gold.Find("Image1");
        goldNumber2 = gold.Find("Image2");
        goldNumber3 = gold.Find("Image3");
        goldNumber4 = gold.Find("Image4");
        victory = transform.Find("Victory");
        victoryNumber0 = victory.Find("Image0");
        victoryNumber1 = victory.Find("Image1");
        victoryNumber2 = victory.Find("Image2");

        //按键
        wasd = transform.Find("WASD");
        // btnW is cached once here, while InitAI looks up btnA and btnD again every round.
        btnW = wasd.Find("ButtonW").GetComponent<Button>();

        //特效
        fire = transform.Find("Fire");
        particle_NowOne = transform.Find("ParticleOne");
        particle_NowTwo = transform.Find("ParticleTwo");
        bowen1 = transform.Find("Bowen1");
        bowen2 = transform.Find("Bowen2");
        // These are ParticleSystem components; InitAI hides their GameObjects rather than stopping
        // the systems.
        lvMy = transform.Find("LvMy").GetComponent<ParticleSystem>();
        heiMy = transform.Find("HeiMy").GetComponent<ParticleSystem>();
        lvRival = transform.Find("LvRival").GetComponent<ParticleSystem>();
        heiRival = transform.Find("HeiRival").GetComponent<ParticleSystem>();
        kinpika = transform.Find("Kinpika").GetComponent<ParticleSystem>();

        //图片
        for (int i = 0; i < 10; i++)
        {
            // Both lists are indexed by digit: number_Spr[3] is Number/img_3 and numberBig_Spr[3]
            // is NumberB/img_3. Each Awake appends ten more entries to each list.
            number_Spr.Add(Resources.Load("Textures/UI/Number/img_" + i, typeof(Sprite)) as Sprite);
            numberBig_Spr.Add(Resources.Load("Textures/UI/NumberB/img_" + i, typeof(Sprite)) as Sprite);
        }
        for (int i = 0; i < 6; i++)
        {
            // Six combo sprites land at indices 0 to 5.
            combo_Spr.Add(Resources.Load("Textures/UI/Single/Combo/img_" + i, typeof(Sprite)) as Sprite);
        }
        chibao_Spr = Resources.Load("Textures/UI/Single/chibao", typeof(Sprite)) as Sprite;
        chiwan_Spr = Resources.Load("Textures/UI/Single/chiwan", typeof(Sprite)) as Sprite;
        kong = Resources.Load("Textures/UI/Single/kong", typeof(Sprite)) as Sprite;
        point = Resources.Load("Textures/UI/Single/point", typeof(Sprite)) as Sprite;
        dese = Resources.Load("Textures/UI/Emotion/dese", typeof(Sprite)) as Sprite;
        deyi = Resources.Load("Textures/UI/Emotion/deyi", typeof(Sprite)) as Sprite;
        kaixin = Resources.Load("Textures/UI/Emotion/kaixin", typeof(Sprite)) as Sprite;
        kuqi = Resources.Load("Textures/UI/Emotion/kuqi", typeof(Sprite)) as Sprite;
        shengqi = Resources.Load("Textures/UI/Emotion/shengqi", typeof(Sprite)) as Sprite;
        tu = Resources.Load("Textures/UI/Emotion/tu", typeof(Sprite)) as Sprite;
        mengbi = Resources.Load("Textures/UI/Emotion/mengbi", typeof(Sprite)) as Sprite;
        deseMy = Resources.Load("Textures/UI/Emotion/deseMy", typeof(Sprite)) as Sprite;
        deyiMy = Resources.Load("Textures/UI/Emotion/deyiMy", typeof(Sprite)) as Sprite;
        kaixinMy = Resources.Load("Textures/UI/Emotion/kaixinMy", typeof(Sprite)) as Sprite;
        kuqiMy = Resources.Load("Textures/UI/Emotion/kuqiMy", typeof(Sprite)) as Sprite;
        shengqiMy = Resources.Load("Textures/UI/Emotion/shengqiMy", typeof(Sprite)) as Sprite;
        tuMy = Resources.Load("Textures/UI/Emotion/tuMy", typeof(Sprite)) as Sprite;
        mengbiMy = Resources.Load("Textures/UI/Emotion/mengbiMy", typeof(Sprite)) as Sprite;

        //预制体
        foodInPot = Resources.Load("Prefeb/Food") as GameObject;
        fuDong = Resources.Load("Prefeb/fudong") as GameObject;
        fuDong2 = Resources.Load("Prefeb/fudong2") as GameObject;
        moveFood = Resources.Load("Prefeb/MoveFood") as GameObject;
        unlockWindow = Resources.Load("Prefeb/Unlock") as GameObject;
        // Each Awake adds one controller, taken from the Food prefab's Animator.
        diveAnimation.Add(foodInPot.GetComponent<Animator>().runtimeAnimatorController);

        //设置
        m_FoodLayer = LayerMask.NameToLayer("Food");
        Fight_Time = GlobalData.Instance.m_SettingInfo.Fight_Time;
        fillingValue = GlobalData.Instance.m_SettingInfo.GridNum;
    }

    /// <summary>
    /// Unity calls Awake before the first OnEnable, so InitAI finds the cached references set;
    /// every later enable starts a fresh round.
    /// </summary>
    void OnEnable()
    {
        InitAI();
    }

    /// <summary>
    /// 新的对手与新的一局
    /// </summary>
    public void InitAI()
    {
        #region 关卡
        // level_Dic is read at currentLevel_ID right after LevelCtrl returns, so that key must
        // exist at that point.
        LevelCtrl();
        Level level = level_Dic[currentLevel_ID];
        title_Dic.Clear();
        title_Dic.Add(GlobalData.Instance.m_Title_Dic[level.title_ID]);
        fight_Dic.Clear();
        // fight_Dic is cleared first so it holds only this round's pairing of the rival chopsticks
        // with the level's AI entry.
        fight_Dic.Add(ChopsticksTwo, GlobalData.Instance.m_AI_Dic[level.rival_ID]);
        curUnlockFood.Clear();
        // The loop scans keys 10000 up to the count plus 9995; with 24 foods that is 10000 to
        // 10019, so the last four positions never enter curUnlockFood. A food is kept when it is
        // unlocked and either general (title_ID 0) or tied to this level's title. Any key absent
        // from the range makes the indexer throw.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; i++)
        {
            Food food = GlobalData.Instance.m_Food_Dic[i];
            if (food.unlock && (food.title_ID == 0 || food.title_ID == level.title_ID))
            {
                curUnlockFood.Add(i);
            }
        }
        // The lists are emptied before MenuFood and GetSpFoodAppear run, so both start from this
        // round's state and the fresh curUnlockFood.
        menuFood.Clear();
        startMenu.Clear();
        startMenu_EatCount.Clear();
        isSpFoodAppear.Clear();
        MenuFood();
        GetSpFoodAppear(level.servingCount);
        for (int i = 0; i < pot.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount holds steady during the
            // loop and every old child is visited. The old children are still present while
            // CreateItems adds the new ones.
            Destroy(pot.GetChild(i).gameObject);
        }
        CreateItems(title_Dic[0].ID);
        GetRanMoveGridList(title_Dic[0].ID);
        // The level's miss value is subtracted from 100, so a level with miss 30 gives a
        // missBaseValue of 70.
        missBaseValue = 100 - level.miss;
        // beatValue comes from the chopsticks the player currently uses, and Inarow from
        // GlobalData's current streak count.
        beatValue = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].beat;
        Inarow = GlobalData.Instance.curInarow;
        #endregion

        #region 筷子位置
        // The transforms themselves are moved and turned back, not only the start points: the
        // player's chopsticks at z 0 and the rival's at z 180, with the stored angles set to
        // match.
        ChopsticksOne.position = One_origin;
        ChopsticksTwo.position = Two_origin;
        ChopsticksOne.eulerAngles = new Vector3(0, 0, 0);
        ChopsticksTwo.eulerAngles = new Vector3(0, 0, 180);
        start_point_One = One_origin;
        start_point_Two = Two_origin;
        oneEular = 0;
        twoEular = 180;
        Chop_One_T = 0;
        Chop_Two_T = 0;
        #endregion

        #region 状态机
        // Each state machine starts at its idle, normal or finished value so that nothing carries
        // over from the previous round.
        foodOneCookMgr = FoodOneCookMgr.cookOver;
        foodTwoCookMgr = FoodTwoCookMgr.cookOver;
        foodSpCookMgr = FoodSpCookMgr.cookOver;
        levelResultOne = LevelResultOne.noResult;
        levelResultTwo = LevelResultTwo.noResult;
        spMgr = SpMgr.idle;
        oneBack = OneBack.normal;
        twoBack = TwoBack.normal;
        goldAddtweenCtrl = GoldAddTweenCtrl.idle;
        resetOne = ResetOne.resetOver;
        resetTwo = ResetTwo.resetOver;
        #endregion

        #region 比赛数据
        isresults = true;
        showResults = false;
        winOne = false;
        isMatchOver = false;
        isPause = false;
        fight = false;
        isFirstServing = true;
        isServing = true;
        isLevelChange = true;
        isPush_One = true;
        // Both jiaqu flags start true here, and both loosen flags start false.
        jiaquOne = true;
        jiaquTwo = true;
        isLoosenOneChop = false;
        isLoosenTwoChop = false;
        now_One = false;
        now_Two = false;
        AI_Push = false;
        isGetMissValue = false;
        isGetTargetPos = false;
        isOneBeBack = false;
        isTwoBeBack = false;
        isEmpty = false;
        isTwoEmpty = false;
        isRivalEatsp = false;
        isMyEatsp = false;
        isChange = false;
        missTip = false;
        isFoodMove = false;
        isGetMoveFood = false;
        isSetParent = false;
        getMove = false;
        moveFood_Trans = null;
        cur_food = null;
        foodSp = null;
        // The start countdown begins at 4 seconds.
        startTime = 4f;
        servingFoodTimer = 0;
        currentLevel = 0;
        curServingCount = 0;
        // Both fullness values start at 0, matching the bars and "0%" texts reset below.
        player_Degree = 0;
        AI_Degree = 0;
        combo_One = 0;
        combo_Two = 0;
        level_gold_win = 0;
        level_gold_fail = 0;
        level_int_win = 0;
        level_int_fail = 0;
        levelResultOneTimer = 0;
        levelResultTwoTimer = 0;
        chopsticks_Fight_Time = 0;
        ChopOne_Loosen_Time = 0;
        ChopTwo_Loosen_Time = 0;
        havocTimer = 0;
        vomitTimer = 0;
        changeTimer = 0;
        emptyPauseTimer = 0;
        twoEmptyTimer = 0;
        selectTime = 0;
        SpMissValue_One = 0;
        SpMissValue_Two = 0;
        prefer_Food.Clear();
        currentFood.Clear();
        currentFood_Num.Clear();
        curCookFood.Clear();
        foodOne.Clear();
        foodTwo.Clear();
        myDegreeBar.value = 0;
        rivalDegreeBar.value = 0;
        myPercent_Txt.text = "0%";
        rivalPercent_Txt.text = "0%";
        #endregion

        #region 界面
        // The round opens on the match panel with its Animator's Avatar flag cleared. The
        // chopsticks, fullness bars, names, gold, combo, result and effect nodes are hidden, while
        // wasd stays active for later.
        m_Resluts.gameObject.SetActive(false);
        pause.gameObject.SetActive(true);
        fight_Trans.gameObject.SetActive(false);
        match.gameObject.SetActive(true);
        match.GetComponent<Animator>().SetBool("Avatar", false);
        ChopsticksOne.gameObject.SetActive(false);
        ChopsticksTwo.gameObject.SetActive(false);
        // Both player sticks get the sprite of the chopsticks in use, so a change of chopsticks
        // shows from the next round.
        chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].spr.spr;
        chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].spr.spr;
        myName_Txt.text = GlobalData.Instance.playerName;
        iTems_One.GetComponent<Image>().enabled = false;
        iTems_Two.GetComponent<Image>().enabled = false;
        // The node is shown while singleCount is 3 or lower and hidden from 4 on.
        fuzhuxian.gameObject.SetActive(GlobalData.Instance.singleCount <= 3);
        wasd.gameObject.SetActive(true);
        myDegree.gameObject.SetActive(false);
        rivalDegree.gameObject.SetActive(false);
        myPercent.gameObject.SetActive(false);
        rivalPercent.gameObject.SetActive(false);
        myName.gameObject.SetActive(false);
        rivalName.gameObject.SetActive(false);
        gold.gameObject.SetActive(false);
        comboOne.gameObject.SetActive(false);
        comboTwo.gameObject.SetActive(false);
        LevelResultTransOne.gameObject.SetActive(false);
        LevelResultTransTwo.gameObject.SetActive(false);
        switchMainMy.gameObject.SetActive(false);
        switchMainRival.gameObject.SetActive(false);
        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);
        kinpika.gameObject.SetActive(false);
        #endregion

        #region 按键
        // btnA and btnD are fetched again each round, and all three buttons are hidden before
        // ResetChopEmpty runs.
        btnA = wasd.Find("ButtonA").GetComponent<Button>();
        btnD = wasd.Find("ButtonD").GetComponent<Button>();
        btnA.gameObject.SetActive(false);
        btnD.gameObject.SetActive(false);
        btnW.gameObject.SetActive(false);
        ResetChopEmpty();
        #endregion

        // This is called last, after every field, list and node above is in its starting state.
        StartRivalInvoke();
    }
    #endregion
}
