/*
 * Runs the per-round bookkeeping of the single-player battle. It draws the win count with digit
 * sprites, handles the A, D and W buttons that drive chopstick one, and resets round state when
 * returning to the main screen or resuming from pause. It also chooses the difficulty and level,
 * rolls which servings carry special food, picks a random rival and applies the four special-food
 * effects. The methods share fields of the partial SingleMgr class and the GlobalData singleton
 * instead of passing values, so input, chopstick and skill flags set in one method steer the
 * others. LevelCtrl must run before GetSpFoodAppear and the 10026 case of Skill, since both read
 * level_Dic[currentLevel_ID], which LevelCtrl fills and picks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.EventSystems;
using PathologicalGames;

public partial class SingleMgr : MonoBehaviour {

    #region 显示胜利盘数
    /// <summary>
    /// 显示胜利盘数
    /// </summary>
    /// <param name="victoryNum"></param>
    private void ShowVictoryNumber(int victoryNum)
    {
        // Lays the digits out around victoryDefaultPos by how many there are: one digit sits at
        // the default spot, two are spread 15 units either side, and three sit at +30, 0 and -30,
        // with the units digit furthest toward +x. This only activates images. Negative values and
        // values of 1000 or more match no branch, and digits left active by an earlier call stay
        // visible unless ResetImage hid them first.
        if (victoryNum >= 0 && victoryNum < 10)
        {
            victoryNumber0.gameObject.SetActive(true);
            victoryNumber0.localPosition = victoryDefaultPos;
        }
        else if (victoryNum >= 10 && victoryNum < 100)
        {
            victoryNumber0.gameObject.SetActive(true);
            victoryNumber1.gameObject.SetActive(true);
            victoryNumber0.localPosition = victoryDefaultPos + new Vector3(15f, 0, 0);
            victoryNumber1.localPosition = victoryDefaultPos - new Vector3(15f, 0, 0);
        }
        else if (victoryNum >= 100 && victoryNum < 1000)
        {
            victoryNumber0.gameObject.SetActive(true);
            victoryNumber1.gameObject.SetActive(true);
            victoryNumber2.gameObject.SetActive(true);
            victoryNumber0.localPosition = victoryDefaultPos + new Vector3(30f, 0, 0);
            victoryNumber1.localPosition = victoryDefaultPos;
            victoryNumber2.localPosition = victoryDefaultPos - new Vector3(30f, 0, 0);
        }

        // Splits the value into decimal digits by peeling off the units first. For 123 the units
        // are 3, then (123-3)/10%10 = 2, then (123-3-20)/100%10 = 1; for 7 the tens and hundreds
        // come out 0.
        victory_Score1 = victoryNum % 10;
        victory_Score10 = (victoryNum - victory_Score1) / 10 % 10;
        victory_Score100 = (victoryNum - victory_Score1 - victory_Score10 * 10) / 100 % 10;

        // Each digit indexes number_Spr directly, so it must hold the ten digit sprites in order 0
        // to 9; hidden digits still get a sprite assigned.
        victoryNumber0.GetComponent<Image>().sprite = number_Spr[victory_Score1];
        victoryNumber1.GetComponent<Image>().sprite = number_Spr[victory_Score10];
        victoryNumber2.GetComponent<Image>().sprite = number_Spr[victory_Score100];
    }
    #endregion

    #region 重置战斗场景中的图标
    /// <summary>
    /// Hides the five gold digit images and the three win-count digits, so a following
    /// ShowVictoryNumber call starts from a blank display.
    /// </summary>
    private void ResetImage()
    {
        goldNumber0.gameObject.SetActive(false);
        goldNumber1.gameObject.SetActive(false);
        goldNumber2.gameObject.SetActive(false);
        goldNumber3.gameObject.SetActive(false);
        goldNumber4.gameObject.SetActive(false);
        victoryNumber0.gameObject.SetActive(false);
        victoryNumber1.gameObject.SetActive(false);
        victoryNumber2.gameObject.SetActive(false);
    }
    #endregion

    #region 数字转换成汉字
    /// <summary>
    /// Maps 1 to 4 onto their Chinese numerals; every other value falls through the switch and
    /// returns null.
    /// </summary>
    private string ChangeChineseNum(int num)
    {
        string chineseNum = null;
        switch (num)
        {
            case 1:
                chineseNum = "一";
                break;
            case 2:
                chineseNum = "二";
                break;
            case 3:
                chineseNum = "三";
                break;
            case 4:
                chineseNum = "四";
                break;
        }
        return chineseNum;
    }
    #endregion

    #region A,D,W按钮的按下与抬起
    /// <summary>
    /// Marks a button as held. A and D are ignored while pressW is set, and W is ignored while
    /// pressA or pressD is set, so steering and pushing cannot start together; starting W also
    /// hides fuzhuxian.
    /// </summary>
    private void OnButtonDown(GameObject go)//判断按钮是否在按
    {
        if (go == btnA.gameObject)
        {
            if (!pressW)
            {
                isAPressed = true;
            }
        }
        if (go == btnD.gameObject)
        {
            if (!pressW)
            {
                isDPressed = true;
            }
        }
        if (go == btnW.gameObject)
        {
            if (!pressA && !pressD)
            {
                isWPressed = true;
                fuzhuxian.gameObject.SetActive(false);//移除辅助线
            }
        }
    }
    /// <summary>
    /// Releasing A or D clears the held flag and raises the matching isAPressedUp or isDPressedUp
    /// flag. Releasing W does anything only while neither pressA nor pressD is set.
    /// </summary>
    private void OnButtonUp(GameObject go)
    {
        if (go == btnA.gameObject)
        {
            isAPressed = false;
            isAPressedUp = true;
        }
        if (go == btnD.gameObject)
        {
            isDPressed = false;
            isDPressedUp = true;
        }
        if (go == btnW.gameObject)
        {
            if (!pressA && !pressD)
            {
                if (!todoOther)//不执行其他操作
                {
                    isChopOneMoving = true;
                    m_AudioMgr.StopLoosenOneCurrentMusic();
                    isWPressed = false;
                    pressW = false;
                    if (isPressWRelease)
                    {
                        isPressWRelease = false;
                        if (isResetOne)
                        {
                            isLoosenOneChop = false;
                            Chop_One_T = 0;
                            isPush_One = true;
                            isResetOne = false;
                        }
                        else
                        {
                            isLoosenOneChop = true;
                        }
                        ChopOne_Loosen_Time = 0;
                    }
                }
                else
                {
                    isWPressed = false;
                    pressW = false;
                    isLoosenOneChop = false;
                }
            }
        }
    }
    #endregion

    #region 再来一局
    /// <summary>
    /// Returns the battle to its pre-round state. Hit, fight, eat and input flags are cleared,
    /// while the four countdown flags are set back to true. Eat statistics are emptied, both
    /// chopsticks go back to their origins with chopstick two turned 180 degrees, and the result
    /// panels are hidden. Playing sounds other than Click are stopped and the vomit-skill state is
    /// cleared. The if-guards do not change the outcome; each flag ends at the value shown.
    /// </summary>
    public void ResetWhenBackToMain()
    {
        if (OneBeatk)
            OneBeatk = false;
        if (TwoBeatk)
            TwoBeatk = false;


        if (EatChopOne)
            EatChopOne = false;
        if (EatChopTwo)
            EatChopTwo = false;
        if (EatSpOne)
            EatSpOne = false;
        if (EatSpTwo)
            EatSpTwo = false;


        if (fight)
            fight = false;
        if (isGetHit)
            isGetHit = false;
        if (isHit)
            isHit = false;


        if (pressA)
            pressA = false;
        if (pressD)
            pressD = false;

        if (pressW)
            pressW = false;
        if (isPressWRelease)
            isPressWRelease = false;

        if (isAPressed)
            isAPressed = false;
        if (isAPressedUp)
            isAPressedUp = false;

        if (isDPressed)
            isDPressed = false;
        if (isDPressedUp)
            isDPressedUp = false;

        if (isWPressed)
            isWPressed = false;

        if (!isCountDown_Three)
            isCountDown_Three = true;
        if (!isCountDown_Two)
            isCountDown_Two = true;
        if (!isCountDown_One)
            isCountDown_One = true;
        if (!isCountDown_Zero)
            isCountDown_Zero = true;

        isGetTipChance = false;


        #region 食物统计
        // Both the local eat counts and GlobalData's eatCountSort_Dic are cleared, so the next
        // round's statistics start empty.
        eatCount_Dic.Clear();
        GlobalData.Instance.eatCountSort_Dic.Clear();
        #endregion

        #region 筷子
        ChopsticksOne.transform.position = One_origin;
        ChopsticksTwo.transform.position = Two_origin;
        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180);
        #endregion


        #region 关卡结束
        LevelResultTransOne.gameObject.SetActive(false);
        LevelResultTransTwo.gameObject.SetActive(false);
        #endregion


        #region 音效关闭
        // Walks m_ConstSourceMap by position and stops each source that is playing, leaving the
        // Click source untouched.
        for (int i = 0; i < m_AudioMgr.m_ConstSourceMap.Count; i++)
        {
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(i).Key != MusicType.Click)
            {
                if (m_AudioMgr.m_ConstSourceMap.ElementAt(i).Value.isPlaying)
                    m_AudioMgr.m_ConstSourceMap.ElementAt(i).Value.Stop();
            }
        }
        #endregion

        #region 技能
        // Clears both sides' thrown-food and vomit state, including the isActiveThrow and
        // isResetThrow pairs. It drops the throwFoodOne and throwFoodTwo references without
        // destroying their objects.
        EatSpOne = false;
        #region 呕吐
        throwOneTimer = 0f;
        isOneThrow = false;
        isThrowFood_One = false;
        isCreateThrowOne = false;
        isGetSpMiss_One = false;
        throwFoodOne = null;
        isActiveThrow_One = false;
        isResetThrow_One = false;
        isActiveThrow_Two = false;
        isResetThrow_Two = false;
        #endregion

        EatSpTwo = false;
        #region 呕吐
        isTwoThrow = false;
        throwTwoTimer = 0f;
        isThrowFood_Two = false;
        isCreateThrowTwo = false;
        isMyEatsp = false;
        isGetSpMiss_Two = false;
        throwFoodTwo = null;
        #endregion
        #endregion
    }
    /// <summary>
    /// Returns every object spawned through m_PoolMgr to its pool.
    /// </summary>
    public void SingleDespawnAll()
    {
        m_PoolMgr.DespawnAll();
    }
    /// <summary>
    /// Returns one pooled transform through m_PoolMgr.
    /// </summary>
    public void SingleDespawn(Transform temp)
    {
        m_PoolMgr.Despawn(temp);
    }
    #endregion

    #region 表情
    /// <summary>
    /// Spawns an AI-side emotion image from the pool at the fixed position (-475, 413). Position,
    /// scale, sprite and active state are all set on each spawn, so a reused instance keeps none of
    /// these four from an earlier use.
    /// </summary>
    private void Emotion(Sprite emotion)//AI
    {
        Transform tempTrans = m_PoolMgr.SpawnEmotion("Single");
        tempTrans.localPosition = new Vector3(-475, 413f, 0);
        tempTrans.localScale = Vector3.one;
        tempTrans.GetComponent<Image>().sprite = emotion;
        tempTrans.gameObject.SetActive(true);
    }
    /// <summary>
    /// Same as Emotion but draws from the SpawnEmotionSP pool, at the same AI-side position.
    /// </summary>
    private void EmotionSP(Sprite emotion)//强制AI
    {
        Transform tempTrans = m_PoolMgr.SpawnEmotionSP("Single");
        tempTrans.localPosition = new Vector3(-475, 413f, 0);
        tempTrans.localScale = Vector3.one;
        tempTrans.GetComponent<Image>().sprite = emotion;
        tempTrans.gameObject.SetActive(true);
    }
    /// <summary>
    /// Player-side variant, spawned through SpawnEmotionMy and placed at (328, -413), mirrored
    /// below the AI's emotions.
    /// </summary>
    private void EmotionMy(Sprite emotion)
    {
        Transform tempTrans = m_PoolMgr.SpawnEmotionMy("Single");
        tempTrans.localPosition = new Vector3(328, -413f, 0);
        tempTrans.localScale = Vector3.one;
        tempTrans.GetComponent<Image>().sprite = emotion;
        tempTrans.gameObject.SetActive(true);
    }
    #endregion

    #region 难度
    /// <summary>
    /// Chooses this round's difficulty, level and special-food thresholds. A stored levelInfo of 0
    /// is raised to 1 and saved. Otherwise, after more than five single games and only while
    /// isLevelCtrl is true, the difficulty rises by one when single_Result[0], [1] and [2] are all
    /// 1, capped at 9. It drops by two when single_Result[2] is 0, floored at 1, so level 2 becomes
    /// 0 and then 1.
    /// </summary>
    private void LevelCtrl()
    {
        //目的：初始化难度
        //目前起始难度为1
        if (GlobalData.Instance.levelInfo == 0)
        {
            GlobalData.Instance.levelInfo = 1;
            GlobalData.Instance.SaveLevelInfo();
            Debug.Log("当前难度:" + GlobalData.Instance.levelInfo);
        }
        else
        {
            if (GlobalData.Instance.singleCount > 5)
            {
                if (isLevelCtrl)
                {
                    isLevelCtrl = false;
                    if (GlobalData.Instance.single_Result[0] == 1 && GlobalData.Instance.single_Result[1] == 1 && GlobalData.Instance.single_Result[2] == 1)
                    {
                        if (GlobalData.Instance.levelInfo >= 1 && GlobalData.Instance.levelInfo < 9)
                        {
                            GlobalData.Instance.levelInfo++;
                        }
                        GlobalData.Instance.SaveLevelInfo();
                    }
                    else if (GlobalData.Instance.single_Result[2] == 0)
                    {
                        GlobalData.Instance.levelInfo -= 2;
                        if (GlobalData.Instance.levelInfo <= 0)
                        {
                            GlobalData.Instance.levelInfo = 1;
                        }
                        GlobalData.Instance.SaveLevelInfo();
                    }
                }
            }
        }
        // level_Dic is rebuilt from the chosen difficulty's unlocked levels, and currentLevel_ID
        // picks one at random. Random.Range with int bounds excludes the upper bound, so the index
        // runs from 0 to Count-1.
        level_Dic.Clear();
        SelectLevelDic(GlobalData.Instance.levelInfo);
        currentLevel_ID = UnityEngine.Random.Range(0, level_Dic.Count);

        // Builds cumulative percentage thresholds for special foods 10023, 10024 and 10025. Each
        // value is that food's share of the four probabilities times 100, truncated to int, plus
        // the previous threshold, which leaves 10026 the span from value_10025 to 100. Shares of
        // 50%, 25%, 12.5% and 12.5% give 50, 75 and 87, since 12.5 truncates to 12.
        value_10023 = (int)(GlobalData.Instance.m_Food_Dic[10023].food_probability
            / (GlobalData.Instance.m_Food_Dic[10023].food_probability +
            GlobalData.Instance.m_Food_Dic[10024].food_probability +
            GlobalData.Instance.m_Food_Dic[10025].food_probability +
            GlobalData.Instance.m_Food_Dic[10026].food_probability) * 100f);
        value_10024 = (int)(GlobalData.Instance.m_Food_Dic[10024].food_probability
            / (GlobalData.Instance.m_Food_Dic[10023].food_probability +
            GlobalData.Instance.m_Food_Dic[10024].food_probability +
            GlobalData.Instance.m_Food_Dic[10025].food_probability +
            GlobalData.Instance.m_Food_Dic[10026].food_probability) * 100f) + value_10023;
        value_10025 = (int)(GlobalData.Instance.m_Food_Dic[10025].food_probability
            / (GlobalData.Instance.m_Food_Dic[10023].food_probability +
            GlobalData.Instance.m_Food_Dic[10024].food_probability +
            GlobalData.Instance.m_Food_Dic[10025].food_probability +
            GlobalData.Instance.m_Food_Dic[10026].food_probability) * 100f) + value_10024;
    }

    /// <summary>
    /// Copies the unlocked levels of one difficulty table (m_Level_Dic_1 to _9) into level_Dic.
    /// Each table is read by key, starting at its first enumerated key and going up for Count keys,
    /// so its keys must be consecutive from there. A gap makes the indexer throw
    /// KeyNotFoundException, and every title_ID must exist in m_Title_Dic. Levels with a locked
    /// title are skipped, and a difficulty outside 1 to 9 adds nothing.
    /// </summary>
    private void SelectLevelDic(int Difficulty)
    {
        switch (Difficulty)
        {
            case 1:
                int startKey1 = GlobalData.Instance.m_Level_Dic_1.ElementAt(0).Key;
                for (int i = startKey1; i < GlobalData.Instance.m_Level_Dic_1.Count + startKey1; i++)
                {
                    if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_1[i].title_ID].unlock == true)
                              level_Dic.Add(GlobalData.Instance.m_Level_Dic_1[i]);
                }
                break;
            case 2:
                int startKey2 = GlobalData.Instance.m_Level_Dic_2.ElementAt(0).Key;
                for (int i = startKey2; i < GlobalData.Instance.m_Level_Dic_2.Count + startKey2; i++)
                {
                    if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_2[i].title_ID].unlock == true)
                        level_Dic.Add(GlobalData.Instance.m_Level_Dic_2[i]);
                }
                break;
            case 3:
                int startKey3 = GlobalData.Instance.m_Level_Dic_3.ElementAt(0).Key;
                for (int i = startKey3; i < GlobalData.Instance.m_Level_Dic_3.Count + startKey3; i++)
                {
                    if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_3[i].title_ID].unlock ==true)
                        level_Dic.Add(GlobalData.Instance.m_Level_Dic_3[i]);
                }
                break;
            case 4:
                int startKey4 = GlobalData.Instance.m_Level_Dic_4.ElementAt(0).Key;
                for (int i = startKey4; i < GlobalData.Instance.m_Level_Dic_4.Count + startKey4; i++)
                {
                    if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_4[i].title_ID].unlock == true)
                        level_Dic.Add(GlobalData.Instance.m_Level_Dic_4[i]);
                }
                break;
            case 5:
                int startKey5 = GlobalData.Instance.m_Level_Dic_5.ElementAt(0).Key;
                for (int i = startKey5; i < GlobalData.Instance.m_Level_Dic_5.Count + startKey5; i++)
                {
                     if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_5[i].title_ID].unlock == true)
                               level_Dic.Add(GlobalData.Instance.m_Level_Dic_5[i]);
                }
                break;
            case 6:
                int startKey6 = GlobalData.Instance.m_Level_Dic_6.ElementAt(0).Key;
                for (int i = startKey6; i < GlobalData.Instance.m_Level_Dic_6.Count + startKey6; i++)
                {
                    if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_6[i].title_ID].unlock == true)
                          level_Dic.Add(GlobalData.Instance.m_Level_Dic_6[i]);
                }
                break;
            case 7:
                int startKey7 = GlobalData.Instance.m_Level_Dic_7.ElementAt(0).Key;
                for (int i = startKey7; i < GlobalData.Instance.m_Level_Dic_7.Count + startKey7; i++)
                {
                     if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_7[i].title_ID].unlock == true)
                        level_Dic.Add(GlobalData.Instance.m_Level_Dic_7[i]);
                }
                break;
            case 8:
                int startKey8 = GlobalData.Instance.m_Level_Dic_8.ElementAt(0).Key;
                for (int i = startKey8; i < GlobalData.Instance.m_Level_Dic_8.Count + startKey8; i++)
                {
                     if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_8[i].title_ID].unlock == true)
                           level_Dic.Add(GlobalData.Instance.m_Level_Dic_8[i]);
                }
                break;
            case 9:
                int startKey9 = GlobalData.Instance.m_Level_Dic_9.ElementAt(0).Key;
                for (int i = startKey9; i < GlobalData.Instance.m_Level_Dic_9.Count + startKey9; i++)
                {
                     if(GlobalData.Instance.m_Title_Dic[GlobalData.Instance.m_Level_Dic_9[i].title_ID].unlock == true)
                          level_Dic.Add(GlobalData.Instance.m_Level_Dic_9[i]);
                }
                break;
        }
    }

    /// <summary>
    /// Starts true and is cleared by the first difficulty adjustment in LevelCtrl, so the win/loss
    /// adjustment is applied only while it is true.
    /// </summary>
    private bool isLevelCtrl = true;
    #endregion

    #region 当暂停继续时

    /// <summary>
    /// Puts the chopsticks back into a restartable state after a pause. If chopstick one had
    /// started moving (Chop_One_T &gt; 0), it loosens from the start with isPush_One and jiaquOne
    /// raised, and the W and S flags are cleared so a press held before the pause does not carry
    /// over. Chopstick two is loosened only when now_Two and EatChopTwo are both false, with
    /// AI_Push and jiaquTwo cleared.
    /// </summary>
    public void ResetWhenPauseContinue()
    {
        #region 一号筷子还原
        if (Chop_One_T > 0)
        {
            isLoosenOneChop = true;
            ChopOne_Loosen_Time = 0;
            isPush_One = true;
            jiaquOne = true;

            #region AD状态还原
            isWPressed = false;
            pressS = false;
            pressW = false;

            #endregion
        }
        #endregion

        #region 二号筷子还原
        if (Chop_Two_T > 0)
        {
            if (!now_Two && !EatChopTwo)
            {
                isLoosenTwoChop = true;
                ChopTwo_Loosen_Time = 0;
                AI_Push = false;
                jiaquTwo = false;
            }
        }
        #endregion
    }
    #endregion

    #region 胜利测试
    /// <summary>
    /// Fills the player's degree bar to 100, grants 5000 gold and saves player data.
    /// </summary>
    public void WinTest()
    {
        player_Degree = 100f;
        DegreeBarCtrl(myDegreeBar, player_Degree);
        GlobalData.Instance.PlayerGold += 5000;
        GlobalData.Instance.SaveplayerInfo();
    }
    #endregion


    #region 生成食物计划概率
    /// <summary>
    /// 生成本轮战斗计划概率
    /// </summary>
    /// <param name="servingCount"></param>
    private void GetSpFoodAppear(int servingCount)
    {
        // Appends servingCount false entries to isSpFoodAppear rather than replacing its contents,
        // so indices are drawn over the whole list.
        for (int i = 0; i < servingCount; i++)
        {
            isSpFoodAppear.Add(false);
        }
        List<int> spId = new List<int>();
        // Draws random indices until spFoodCount distinct ones are collected, rejecting repeats;
        // the loop only ends if spFoodCount does not exceed the list length. With 5 servings and
        // spFoodCount 2, two different entries such as 1 and 3 become true.
        while (spId.Count < level_Dic[currentLevel_ID].spFoodCount)
        {
            int tempSp = UnityEngine.Random.Range(0, isSpFoodAppear.Count);
            if (!spId.Contains(tempSp))
            {
                spId.Add(tempSp);
            }
            else
            {
                continue;
            }
        }
        for (int i = 0; i < spId.Count; i++)
        {
            isSpFoodAppear[spId[i]] = true;
        }
        spId.Clear();
    }
    #endregion

    #region 随机选敌
    /// <summary>
    /// 随机选敌
    /// </summary>
    private void SelectRival()
    {
        // Joins an independently drawn prefix and suffix into the rival's name. It also picks a
        // random avatar from m_AI_Dic, whose keys must run from 5000 to 5000+Count-1 because the
        // upper bound of Random.Range is exclusive.
        blueName.text = string.Format("{0}{1}",(GetRandomName(true)),(GetRandomName(false)));
        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[UnityEngine.Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
        blueAvatar.preserveAspect = true;//保持原图片比例
    }
    /// <summary>
    /// 开始头像抖动
    /// </summary>
    public void StartRivalInvoke()
    {
        // Switches servingMgr to the match state and reshuffles the rival every 0.05 seconds,
        // starting immediately, so name and avatar flicker. InvokeRepeating keeps calling until it
        // is cancelled with CancelInvoke.
        servingMgr = ServingMgr.match;
        InvokeRepeating("SelectRival", 0f, 0.05f);
    }

    /// <summary>
    /// 获取随机名字前缀
    /// </summary>
    /// <param name="isPrefix">前缀还是后缀</param>
    /// <returns></returns>
    private string GetRandomName(bool isPrefix)
    {
        string nameStr = null;
        // The key is drawn from 0 to Count-1, so m_RandomName_Dic must be keyed from 0 without
        // gaps. Prefix and suffix calls each draw their own key.
        var randomIndex = UnityEngine.Random.Range(0, GlobalData.Instance.m_RandomName_Dic.Count);
        if (isPrefix)
        {
            nameStr = GlobalData.Instance.m_RandomName_Dic[randomIndex].prefix;
        }
        else
        {
            nameStr = GlobalData.Instance.m_RandomName_Dic[randomIndex].suffix;
        }
        return nameStr;
    }
    #endregion

    #region 技能相关
    /// <summary>
    /// Applies a special food's effect by ID. For 10023, 10024 and 10026, isThrowFood_One puts the
    /// effect on the rival and isThrowFood_Two on the player; with neither set nothing happens.
    /// 10025 has no target and only adds gold.
    /// </summary>
    private void Skill(int ID)
    {
        switch (ID)
        {
            //呕吐
            case 10023:
                #region 非狂暴
                // Rival hit: starts a 3-second vomit, destroys the thrown food and shows heiRival.
                // Chopstick two snaps back to start_point_Two and its target food is cleared,
                // unless now_Two or EatSpTwo is set.
                if (isThrowFood_One)
                {
                    vomitTime = 3f;
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    Destroy(throwFoodOne.gameObject);
                    heiRival.gameObject.SetActive(true);
                    if (!now_Two && !EatSpTwo)
                    {
                        #region 那土筷子位置
                        Chop_Two_T = 0;
                        isLoosenTwoChop = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                        #endregion
                        cur_food = null;
                    }
                    spMgr = SpMgr.vomitRival;
                }
                #endregion
                else if (isThrowFood_Two)
                {
                    #region 如果玩家为吐空,恢复玩家筷子
                    // Player hit: if the player's chopsticks are empty, they are restored first
                    // through ResetChopEmpty, then the 3-second vomit starts.
                    if (isEmpty)
                    {
                        ResetChopEmpty();
                    }
                    #endregion
                    vomitTime = 3f;
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    Destroy(throwFoodTwo.gameObject);
                    heiMy.gameObject.SetActive(true);
                    // Chopstick one is pulled back to start_point_One with its input flags cleared
                    // and isResetOne raised, so the next handled W release takes the reset path in
                    // OnButtonUp. This is skipped while now_One or EatSpOne is set.
                    if (!now_One && !EatSpOne)
                    {
                        #region 下吐筷子位置
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;

                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                        #endregion
                    }
                    spMgr = SpMgr.vomitMy;
                    #region AD状态还原
                    // Unhooking the A, D and W handlers and dimming the buttons to half grey
                    // blocks player input during the effect. Skill itself does not hook them back.
                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    #endregion
                }
                break;

            //狂暴
            case 10024:
                #region 非狂暴
                // Rival hit by 10024: same steps as the vomit case, but it starts a 3-second
                // havocTime and shows lvRival.
                if (isThrowFood_One)
                {
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    havocTime = 3f;
                    Destroy(throwFoodOne.gameObject);
                    lvRival.gameObject.SetActive(true);
                    if (!now_Two && !EatSpTwo)
                    {
                        #region 那土筷子位置
                        Chop_Two_T = 0;
                        isLoosenTwoChop = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                        #endregion
                        cur_food = null;
                    }
                    spMgr = SpMgr.havoc;
                }
                #endregion
                else if (isThrowFood_Two)
                {
                    #region 如果玩家为吐空,恢复玩家筷子
                    if (isEmpty)
                    {
                        ResetChopEmpty();
                    }
                    #endregion
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    havocTime = 3f;
                    Destroy(throwFoodTwo.gameObject);
                    lvMy.gameObject.SetActive(true);
                    // Player branch: chopstick one is reset as for 10023, here also clearing
                    // pressW.
                    if (!now_One && !EatSpOne)
                    {
                        #region 下吐筷子位置
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        pressW = false;
                        isAPressed = false;
                        isDPressed = false;
                        isWPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;
                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                        #endregion
                    }
                    spMgr = SpMgr.havoc;
                    #region AD状态还原
                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    #endregion
                }
                break;

            //大胃王
            case 10025:
                #region 普通胜利技能
                // Adds 100 to the round's win gold, copies the total into addGold, saves player
                // data and starts the gold-add tween. No thrown food or flag is consumed.
                level_gold_win += 100;
                addGold = level_gold_win;
                GlobalData.Instance.SaveplayerInfo();
                goldAddtweenCtrl = GoldAddTweenCtrl.startTween;
                #endregion
                break;

            //变身
            case 10026:
                #region 非狂暴
                if (isThrowFood_One)
                {
                    // Rival hit by 10026: starts a 5-second changeTime and sets missBaseValue to
                    // 100 minus (the level's miss + 20), so a miss of 30 gives 50. Unlike the
                    // other rival branches, the rival's chopsticks and isRivalEatsp are left
                    // untouched.
                    changeTime = 5f;
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    Destroy(throwFoodOne.gameObject);
                    switchMainRival.gameObject.SetActive(true);
                    missBaseValue = 100 - (level_Dic[currentLevel_ID].miss + 20);
                    Debug.Log("missBaseValue改变===" + missBaseValue);

                    spMgr = SpMgr.changeRival;
                }
                #endregion
                else if (isThrowFood_Two)
                {
                    #region 如果玩家为吐空,恢复玩家筷子
                    if (isEmpty)
                    {
                        ResetChopEmpty();
                    }
                    #endregion
                    // Player hit: a 5-second changeTime with isChange set, and chopstick one is
                    // reset as in the other skills.
                    changeTime = 5f;
                    isMyEatsp = true;
                    isChange = true;
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    Destroy(throwFoodTwo.gameObject);
                    switchMainMy.gameObject.SetActive(true);
                    if (!now_One && !EatSpOne)
                    {
                        #region 下吐筷子位置
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;

                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                        #endregion
                    }
                    spMgr = SpMgr.changeMy;
                    #region AD状态还原
                    // Instead of unhooking input, the A and D references are swapped. btnA now
                    // points at ButtonD and btnD at ButtonA, so OnButtonDown and OnButtonUp treat
                    // each press as the opposite direction.
                    btnA = wasd.Find("ButtonD").GetComponent<Button>();
                    btnD = wasd.Find("ButtonA").GetComponent<Button>();
                    #endregion
                }
                break;
        }
    }
    #endregion
}
