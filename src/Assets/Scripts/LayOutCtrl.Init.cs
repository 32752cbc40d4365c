/*
 * Sets up a two-player chopsticks round on a Unity UI canvas. Awake runs once and caches every
 * child Transform, component, prefab, sprite and layer the round uses. It finds them by fixed
 * child names under this object, its parent and the parent's UI node. OnEnable runs each time the
 * object is enabled and relies on those cached references. It resets every state machine, counter
 * and flag, picks an unlocked title at random, rebuilds the food lists and pot items for it, and
 * returns the screen to the player-select panel. Unity calls Awake before the first OnEnable, so
 * the references are set when the reset runs.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Every lookup here uses Transform.Find or GetComponent on fixed names. A renamed child gives
    /// null, and that null fails only when it is first used, often inside this same method, as when
    /// Find("Match") feeds match.Find.
    /// </summary>
    void Awake()
    {
        // The audio and pool managers are taken from the parent object, the same place SingleMgr
        // takes its own from.
        m_AudioMgr = transform.parent.GetComponent<AudioMgr>();
        m_PoolMgr = transform.parent.GetComponent<PoolMgr>();

        // The UI node is a child of the parent, not of this object; its Gameover and 2PPause
        // children are hidden and shown at the end of OnEnable.
        m_UI = transform.parent.Find("UI");
        uictrl = m_UI.GetComponent<UICtrl>();
        m_GameOver = m_UI.Find("Gameover");
        pause = m_UI.Find("2PPause");

        //筷子打架
        fight_Trans = transform.parent.Find("Fight");
        // OnEnable resets this Fighter's sco_value to 0.5 each round and hides the Fight node
        // itself.
        fightMgr = fight_Trans.GetComponent<Fighter>();

        //选人界面
        match = transform.Find("Match");
        // The red and blue sides each get an avatar image, a name text and a ready image; OnEnable
        // sets both ready images to the notReady sprite at the start of every round.
        redAvatar = match.Find("RedAvatar").GetComponent<Image>();
        redName = match.Find("RedName").GetComponent<Text>();
        redReady = match.Find("RedReady").GetComponent<Image>();
        blueAvatar = match.Find("BlueAvatar").GetComponent<Image>();
        blueName = match.Find("BlueName").GetComponent<Text>();
        blueReady = match.Find("BlueReady").GetComponent<Image>();

        //锅与筷子
        pot = transform.Find("Pot");
        // The pot width is read once from the RectTransform, so a later change to the pot's layout
        // does not update Pot_Width.
        Pot_Width = pot.GetComponent<RectTransform>().rect.width;
        ChopsticksOne = transform.Find("ChopsticksOne");
        ChopsticksTwo = transform.Find("ChopsticksTwo");
        // iTems_One and iTems_Two are children of the two chopstick roots; OnEnable disables their
        // Image components each round.
        iTems_One = ChopsticksOne.Find("iTems_One");
        iTems_Two = ChopsticksTwo.Find("iTems_Two");
        // Each chopsticks root has children named One and Two, whose local positions OnEnable
        // resets to x = -50 and x = 50.
        chopOne_One = ChopsticksOne.Find("One");
        chopOne_Two = ChopsticksOne.Find("Two");
        chopTwo_One = ChopsticksTwo.Find("One");
        chopTwo_Two = ChopsticksTwo.Find("Two");
        aniOne = ChopsticksOne.GetComponent<Animator>();
        aniTwo = ChopsticksTwo.GetComponent<Animator>();
        // World positions are captured once, before any movement, so OnEnable can copy them into
        // start_point_One and start_point_Two each round.
        One_origin = ChopsticksOne.position;
        Two_origin = ChopsticksTwo.position;

        //按键
        wasd = transform.Find("WASD");
        wasd_2P = transform.Find("WASD_2P");

        //饱腹度
        redDegree = transform.Find("RedDegree");
        blueDegree = transform.Find("BlueDegree");
        // Both fullness panels hold a child named Slider; OnEnable sets their values to 0 and the
        // matching percent texts to "0%".
        redDegreeBar = redDegree.Find("Slider").GetComponent<Slider>();
        blueDegreeBar = blueDegree.Find("Slider").GetComponent<Slider>();
        myPercent = transform.Find("MyPercent");
        rivalPercent = transform.Find("RivalPercent");
        myPercent_Txt = myPercent.GetComponent<Text>();
        rivalPercent_Txt = rivalPercent.GetComponent<Text>();

        //开场与上菜
        m_TwoPlayerStartWindow = transform.Find("TwoPlayerStartWindow");
        startTheme_Txt = m_TwoPlayerStartWindow.Find("StartTheme").GetComponent<Text>();
        startMenu_Txt = m_TwoPlayerStartWindow.Find("StartMenu").GetComponent<Text>();
        countdown = transform.Find("Countdown");
        qipao = transform.Find("Qipao");
        servingTime = transform.Find("ServingTime");
        servingTime_Txt = servingTime.Find("Text").GetComponent<Text>();
        // The two level result nodes are found here, but OnEnable does not touch them.
        LevelResultTransOne = transform.Find("LevelResultOne");
        LevelResultTransTwo = transform.Find("LevelResultTwo");

        //特效
        fire = transform.Find("Fire");
        bowen1 = transform.Find("Bowen1");
        bowen2 = transform.Find("Bowen2");
        particle_NowOne = transform.Find("ParticleOne");
        particle_NowTwo = transform.Find("ParticleTwo");
        // These four are ParticleSystem components; OnEnable hides their GameObjects rather than
        // stopping the systems.
        lvMy = transform.Find("LvMy").GetComponent<ParticleSystem>();
        heiMy = transform.Find("HeiMy").GetComponent<ParticleSystem>();
        lvRival = transform.Find("LvRival").GetComponent<ParticleSystem>();
        heiRival = transform.Find("HeiRival").GetComponent<ParticleSystem>();
        switchMainMy = transform.Find("SwitchMy");
        // Each switch panel pairs an Image child with a Num text child.
        switchMy = switchMainMy.Find("Image").GetComponent<Image>();
        switchMyNum = switchMainMy.Find("Num").GetComponent<Text>();
        switchMainRival = transform.Find("SwitchRival");
        switchRival = switchMainRival.Find("Image").GetComponent<Image>();
        switchRivalNum = switchMainRival.Find("Num").GetComponent<Text>();
        stopOne = transform.Find("StopOne");
        stopTwo = transform.Find("StopTwo");
        comboOne = transform.Find("ComboOne");
        comboTwo = transform.Find("ComboTwo");

        //预设
        foodInPot = Resources.Load("Prefeb/Food") as GameObject;
        fuDong = Resources.Load("Prefeb/fudong") as GameObject;
        fuDong2 = Resources.Load("Prefeb/fudong2") as GameObject;
        moveFood = Resources.Load("Prefeb/MoveFood") as GameObject;
        // Each Awake adds one controller, the one on the Food prefab's Animator.
        diveAnimation.Add(foodInPot.GetComponent<Animator>().runtimeAnimatorController);

        //图片
        ready = Resources.Load("Textures/UI/2P/btn_zhunbei1", typeof(Sprite)) as Sprite;
        notReady = Resources.Load("Textures/UI/2P/btn_zhunbei0", typeof(Sprite)) as Sprite;
        chibao_Spr = Resources.Load("Textures/UI/Single/chibao", typeof(Sprite)) as Sprite;
        chiwan_Spr = Resources.Load("Textures/UI/Single/chiwan", typeof(Sprite)) as Sprite;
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
        // The list index equals the digit, so numberBig_Spr[7] holds img_7; each Awake appends ten
        // more entries.
        for (int i = 0; i < 10; i++)
        {
            numberBig_Spr.Add(Resources.Load("Textures/UI/NumberB/img_" + i, typeof(Sprite)) as Sprite);
        }
        // combo_Spr receives six sprites, img_0 through img_5, at indices 0 to 5.
        for (int i = 0; i < 6; i++)
        {
            combo_Spr.Add(Resources.Load("Textures/UI/Single/Combo/img_" + i, typeof(Sprite)) as Sprite);
        }

        //设置
        Fight_Time = GlobalData.Instance.m_SettingInfo.Fight_Time;
        fillingValue = GlobalData.Instance.m_SettingInfo.GridNum;
        // LayerMask.NameToLayer returns -1 for a layer name the project does not define.
        m_FoodLayer = LayerMask.NameToLayer("Food");
        ChopOne = LayerMask.NameToLayer("ChopOne");
        ChopTwo = LayerMask.NameToLayer("ChopTwo");
    }

    /*
     开启新的一局 : Game 每次打开 (DefenPlay , ReStartDouble , PauseReStartDouble)
     */
    void OnEnable()
    {
        //状态机
        servingMgr = ServingMgr.match;
        // Every state machine starts from its idle or finished value, and servingMgr starts at
        // match, so no step from the previous round carries over.
        foodOneCookMgr = FoodOneCookMgr.cookOver;
        foodTwoCookMgr = FoodTwoCookMgr.cookOver;
        foodSpCookMgr = FoodSpCookMgr.cookOver;
        levelResultOne = LevelResultOne.noResult;
        levelResultTwo = LevelResultTwo.noResult;
        spMgr = SpMgr.idle;
        oneBack = OneBack.normal;
        twoBack = TwoBack.normal;
        resetOne = ResetOne.resetOver;
        resetTwo = ResetTwo.resetOver;

        //计数
        todoOther = true;
        isShowResult = true;
        winOne = false;
        // The countdown here begins at 3 seconds, while SingleMgr starts its own at 4.
        startTime = 3f;
        currentLevel = 0;
        OneDegree = 0;
        TwoDegree = 0;
        combo_One = 0;
        combo_Two = 0;
        redId = 0;
        blueId = 0;
        redChopId = 0;
        blueChopId = 0;
        isRedSelect = false;
        isBlueSelect = false;
        redSelectTimer = 0;
        blueSelectTimer = 0;
        isSpecial = false;
        isFirstServing = true;
        isServing = true;
        isLevelChange = true;
        isFoodMove = false;
        isGetMoveFood = false;
        isSetParent = false;
        getMove = false;
        selectTime = 0;
        moveFood_Trans = null;
        foodSp = null;
        missTip = false;
        now_One = false;
        now_Two = false;
        isLoosenOneChop = false;
        isLoosenTwoChop = false;
        ChopOne_Loosen_Time = 0;
        ChopTwo_Loosen_Time = 0;
        jiaquOne = false;
        jiaquTwo = false;
        isResetOne = false;
        isResetTwo = false;
        isOneBeBack = false;
        isTwoBeBack = false;
        // Both chopsticks start each round with a move speed of 80.
        speed_One_move = 80;
        speed_Two_move = 80;
        backTimer = 0;
        isPlayPart = false;
        fight_init = false;
        chopsticks_Fight_Time = 0;
        isStartFight = false;
        AI_Push = false;
        Fight_move = 0;
        // sco_value belongs to the Fighter component, not this class, so it is reset there
        // directly.
        fightMgr.sco_value = 0.5f;
        isRivalEatsp = false;
        isMyEatsp = false;
        isChange = false;
        havocTimer = 0;
        vomitTimer = 0;
        changeTimer = 0;
        isOneEmpty = false;
        isTwoEmpty = false;
        emptyOnePauseTimer = 0;
        emptyTwoPauseTimer = 0;
        SpMissValue_One = 0;
        SpMissValue_Two = 0;
        levelResultOneTimer = 0;
        levelResultTwoTimer = 0;
        servingFoodTimer = 0;
        pressA = false;
        pressD = false;
        pressW = false;
        pressLeft = false;
        pressRight = false;
        pressUp = false;

        //筷子位置
        Chop_One_T = 0;
        Chop_Two_T = 0;
        isPush_One = true;
        isPush_Two = true;
        start_point_One = One_origin;
        start_point_Two = Two_origin;
        oneEular = 0;
        // twoEular starts at 180, half a turn from the first chopsticks' 0; SingleMgr sets the
        // same 0 and 180 z angles on the transforms themselves.
        twoEular = 180;
        // These positions place the two sticks of each pair 100 units apart and 5 units above the
        // root's origin.
        chopOne_One.localPosition = new Vector3(-50, 5, 0);
        chopOne_Two.localPosition = new Vector3(50, 5, 0);
        chopTwo_One.localPosition = new Vector3(-50, 5, 0);
        chopTwo_Two.localPosition = new Vector3(50, 5, 0);
        iTems_One.GetComponent<Image>().enabled = false;
        iTems_Two.GetComponent<Image>().enabled = false;

        //主题与菜单
        int titleId = 0;
        // Title ids are drawn from 100 up to the dictionary count plus 99, because Random.Range
        // with ints excludes its upper bound; with 5 titles the draw is 100 to 104. The loop
        // repeats until it lands on an unlocked title, so at least one title must be unlocked and
        // every key in that range must exist.
        do
        {
            titleId = Random.Range(100, GlobalData.Instance.m_Title_Dic.Count + 100);
        } while (!GlobalData.Instance.m_Title_Dic[titleId].unlock);
        title_Dic.Clear();
        title_Dic.Add(GlobalData.Instance.m_Title_Dic[titleId]);
        pot.GetComponent<Image>().sprite = title_Dic[0].title_Spr.pot;
        curUnlockFood.Clear();
        // The loop scans keys 10000 up to the count plus 9995, leaving out the last four
        // positions; with 24 foods it checks 10000 to 10019. A food is kept when it is unlocked
        // and either general (title_ID 0) or tied to the chosen title. Every key in the range must
        // exist, or the indexer throws.
        for (int i = 10000; i < GlobalData.Instance.m_Food_Dic.Count - 4 + 10000; i++)
        {
            if (GlobalData.Instance.m_Food_Dic[i].unlock && (GlobalData.Instance.m_Food_Dic[i].title_ID == 0 || GlobalData.Instance.m_Food_Dic[i].title_ID == titleId))
            {
                curUnlockFood.Add(i);
            }
        }
        // The previous round's lists are cleared before MenuFood runs, so it starts from empty
        // lists and the freshly built curUnlockFood.
        startMenu.Clear();
        startMenu_Txt.text = null;
        currentFood.Clear();
        currentFood_Num.Clear();
        curCookFood.Clear();
        foodOne.Clear();
        foodTwo.Clear();
        MenuFood();
        //清空上一局的格子
        for (int i = 0; i < pot.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during this
            // loop and every old child is visited. The old children still exist when CreateItems
            // adds the new ones.
            Destroy(pot.GetChild(i).gameObject);
        }
        // Both calls use the ID of the single title entry just put into title_Dic.
        CreateItems(title_Dic[0].ID);
        GetRanMoveGridList(title_Dic[0].ID);

        //按键 (道具交换后复原) , ResetWhenBackToMain 注册六个按键
        btnA = wasd.Find("ButtonA").GetComponent<Button>();
        btnD = wasd.Find("ButtonD").GetComponent<Button>();
        btnW = wasd.Find("ButtonW").GetComponent<Button>();
        btnA_2P = wasd_2P.Find("ButtonA").GetComponent<Button>();
        btnD_2P = wasd_2P.Find("ButtonD").GetComponent<Button>();
        btnW_2P = wasd_2P.Find("ButtonW").GetComponent<Button>();
        ResetWhenBackToMain();

        //界面
        redReady.sprite = notReady;
        blueReady.sprite = notReady;
        redDegreeBar.value = 0;
        blueDegreeBar.value = 0;
        myPercent_Txt.text = "0%";
        rivalPercent_Txt.text = "0%";
        // The round opens on the select panel. The match panel is shown, while the chopsticks, all
        // six buttons, the fullness bars, the start window, the countdown and the effects are
        // hidden. Both WASD parents stay active so their buttons can be shown later.
        match.gameObject.SetActive(true);
        ChopsticksOne.gameObject.SetActive(false);
        ChopsticksTwo.gameObject.SetActive(false);
        btnA.gameObject.SetActive(false);
        btnD.gameObject.SetActive(false);
        btnW.gameObject.SetActive(false);
        btnA_2P.gameObject.SetActive(false);
        btnD_2P.gameObject.SetActive(false);
        btnW_2P.gameObject.SetActive(false);
        wasd.gameObject.SetActive(true);
        wasd_2P.gameObject.SetActive(true);
        redDegree.gameObject.SetActive(false);
        blueDegree.gameObject.SetActive(false);
        myPercent.gameObject.SetActive(false);
        rivalPercent.gameObject.SetActive(false);
        m_TwoPlayerStartWindow.gameObject.SetActive(false);
        countdown.gameObject.SetActive(false);
        qipao.gameObject.SetActive(false);
        servingTime.gameObject.SetActive(false);
        fire.gameObject.SetActive(false);
        bowen1.gameObject.SetActive(false);
        bowen2.gameObject.SetActive(false);
        particle_NowOne.gameObject.SetActive(false);
        particle_NowTwo.gameObject.SetActive(false);
        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);
        switchMainMy.gameObject.SetActive(false);
        switchMainRival.gameObject.SetActive(false);
        stopOne.gameObject.SetActive(false);
        stopTwo.gameObject.SetActive(false);
        comboOne.gameObject.SetActive(false);
        comboTwo.gameObject.SetActive(false);
        fight_Trans.gameObject.SetActive(false);

        //惩罚骰子
        m_UI.gameObject.SetActive(true);
        m_GameOver.gameObject.SetActive(false);
        pause.gameObject.SetActive(true);
        uictrl.ShowDice();
    }
}
