using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Linq;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once per frame. Timers below add Time.deltaTime, so their limits are in
    /// seconds at any frame rate. Chop_One_T and Chop_Two_T grow by 0.02 per frame, and chopsticks
    /// orbit by moveSpeed degrees per frame, so those motions run faster at higher frame rates. An
    /// early return in either release block ends the frame's work at that point and skips every
    /// later section.
    /// </summary>
    private void Update()
    {
        // While isOneEmpty is set, emptyOnePauseTimer counts up in seconds. Once it reaches
        // emptyOnePauseTime, the else branch calls ResetChopEmptyOne, and calls it again on each
        // later frame for as long as the flag stays set and the timer is not lowered. A 1.5 second
        // pause at 60 fps is about 90 frames of counting.
        if (isOneEmpty)
        {
            if (emptyOnePauseTimer < emptyOnePauseTime)
            {
                emptyOnePauseTimer += Time.deltaTime;
            }
            else
            {
                ResetChopEmptyOne();
            }
        }
        // Same pause for player two, with its own flag and timer, so one player's empty-chopstick
        // pause never delays the other player's reset.
        if (isTwoEmpty)
        {
            if (emptyTwoPauseTimer < emptyTwoPauseTime)
            {
                emptyTwoPauseTimer += Time.deltaTime;
            }
            else
            {
                ResetChopEmptyTwo();
            }
        }
        // The opening countdown only advances while the two-player start window is shown and the
        // game is not paused. Pausing freezes startTime, and the digit last set stays on screen.
        if (m_TwoPlayerStartWindow.gameObject.activeSelf) //开场未执行
        {
            if (!isPause)
            {
                if (startTime > 0)
                {
                    startTime -= Time.deltaTime;
                    // The cast truncates toward zero, so the index is the whole seconds left: 3.7
                    // shows numberBig_Spr[3], 0.4 shows numberBig_Spr[0], and a value just below
                    // zero after the last decrement also gives 0. numberBig_Spr therefore needs an
                    // entry for every whole value from 0 up to the starting startTime.
                    countdown.GetComponent<Image>().sprite = numberBig_Spr[(int)startTime];
                    // Each of the digits 3, 2, 1 and 0 plays the countdown sound once. The
                    // matching isCountDown_ flag is cleared on the first frame the truncated time
                    // equals that digit, so later frames with the same digit stay silent. A start
                    // time of exactly 3 or less drops below 3 on the first decrement, so the 3
                    // sound never plays.
                    if ((int)startTime == 3)
                    {
                        if (isCountDown_Three)
                        {
                            m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                            isCountDown_Three = false;
                        }
                    }
                    if ((int)startTime == 2)
                    {
                        if (isCountDown_Two)
                        {
                            m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                            isCountDown_Two = false;
                        }
                    }
                    if ((int)startTime == 1)
                    {
                        if (isCountDown_One)
                        {
                            m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                            isCountDown_One = false;
                        }
                    }
                    if ((int)startTime == 0)
                    {
                        if (isCountDown_Zero)
                        {
                            m_AudioMgr.PlayDynamicAudioByName(MusicType.CountDown);
                            isCountDown_Zero = false;
                        }
                    }
                    // These run every frame so each digit sprite, whatever its size, is shown at
                    // its own native pixel size with its proportions kept.
                    countdown.GetComponent<Image>().preserveAspect = true;
                    countdown.GetComponent<Image>().SetNativeSize();
                }
                else if (startTime <= 0)
                {
                    startMenu_Txt.gameObject.SetActive(true);
                    m_TwoPlayerStartWindow.gameObject.SetActive(false);
                    countdown.gameObject.SetActive(false);
                    pause.GetComponent<Button>().enabled = true;
                    pause.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    startMenu_Txt.text = null;
                    startMenu.Clear();
                    todoOther = false;
                    isServing = true;
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);
                    servingMgr = ServingMgr.firstStart;
                }
            }
        }
        // servingMgr is the serving phase machine. match waits for both players to be ready.
        // firstStart and start each show the serving banner for servingFoodTimerEnd seconds and
        // then go to stop. stop hands food and control to the players in a single frame, and close
        // is the idle state between servings.
        switch (servingMgr)
        {
            case ServingMgr.match://匹配
                todoOther = true;
                pause.GetComponent<Image>().color = new Color32(150, 150, 150, 255);
                pause.GetComponent<Button>().enabled = false;
                // The red side's rival roll lasts two seconds. After that the SelectRedRival
                // invoke is cancelled, and a final AI and chopstick set are drawn and shown.
                // isRedSelect is cleared in the same step, so the draw happens once per roll.
                if (isRedSelect)
                {
                    if (redSelectTimer < 2)
                    {
                        redSelectTimer += Time.deltaTime;
                    }
                    else
                    {
                        redSelectTimer = 0;
                        isRedSelect = false;
                        CancelInvoke("SelectRedRival");
                        // The integer Random.Range excludes its upper bound, so with 8 AI entries
                        // it draws 5000 to 5007, and it draws again until the entry is unlocked.
                        // This relies on the dictionary keys filling that whole span and on at
                        // least one of them being unlocked.
                        do
                        {
                            redId = Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000);
                        } while (!GlobalData.Instance.m_AI_Dic[redId].unlock);
                        do
                        {
                            // Same rule for chopsticks, keyed from 1000: with 4 entries the draw
                            // is 1000 to 1003, repeated until an unlocked set comes up.
                            redChopId = Random.Range(1000, GlobalData.Instance.m_Chop_Dic.Count + 1000);
                        } while (!GlobalData.Instance.m_Chop_Dic[redChopId].unlock);
                        // The rolled avatar, name and chopstick sprite go to the red panel, and
                        // both halves of the red chopstick pair get the same sprite.
                        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[redId].fightSpr.icon;
                        redName.text = GlobalData.Instance.m_AI_Dic[redId].name_CN;
                        chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                        chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                    }
                }

                // The blue side runs the same two-second roll with its own timer, flag and invoke,
                // so the two sides can finish rolling on different frames.
                if (isBlueSelect)
                {
                    if (blueSelectTimer < 2)
                    {
                        blueSelectTimer += Time.deltaTime;
                    }
                    else
                    {
                        blueSelectTimer = 0;
                        isBlueSelect = false;
                        CancelInvoke("SelectBlueRival");

                        do
                        {
                            blueId = Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000);
                        } while (!GlobalData.Instance.m_AI_Dic[blueId].unlock);
                        do
                        {
                            blueChopId = Random.Range(1000, GlobalData.Instance.m_Chop_Dic.Count + 1000);
                        } while (!GlobalData.Instance.m_Chop_Dic[blueChopId].unlock);
                        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[blueId].fightSpr.icon;
                        blueName.text = GlobalData.Instance.m_AI_Dic[blueId].name_CN;
                        chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                        chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                    }
                }

                // The match starts on the first frame both ready images show the ready sprite. An
                // id still at 0 was never set by a roll, so it falls back to the player's current
                // avatar or chopstick. The chopstick fallback also refreshes the pair's sprites,
                // since no roll has set them.
                if (redReady.sprite == ready && blueReady.sprite == ready)
                {
                    if (redId == 0)
                    {
                        redId = GlobalData.Instance.curUsingAvatar;
                    }
                    if (blueId == 0)
                    {
                        blueId = GlobalData.Instance.curUsingAvatar;
                    }
                    if (redChopId == 0)
                    {
                        redChopId = GlobalData.Instance.curUsingChop;
                        chopOne_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                        chopOne_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[redChopId].spr.spr;
                    }
                    if (blueChopId == 0)
                    {
                        blueChopId = GlobalData.Instance.curUsingChop;
                        chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                        chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[blueChopId].spr.spr;
                    }
                    // Hides the matching panel and the dice. Shows both chopstick pairs, both sets
                    // of A, D and W buttons, and both degree bars and percentages, then calls
                    // TwoStartWindow. Moving to close stops this block from running again.
                    match.gameObject.SetActive(false);
                    uictrl.CloseDice();
                    ChopsticksOne.gameObject.SetActive(true);
                    ChopsticksTwo.gameObject.SetActive(true);
                    btnA.gameObject.SetActive(true);
                    btnD.gameObject.SetActive(true);
                    btnW.gameObject.SetActive(true);
                    btnA_2P.gameObject.SetActive(true);
                    btnD_2P.gameObject.SetActive(true);
                    btnW_2P.gameObject.SetActive(true);
                    redDegree.gameObject.SetActive(true);
                    blueDegree.gameObject.SetActive(true);
                    myPercent.gameObject.SetActive(true);
                    rivalPercent.gameObject.SetActive(true);
                    TwoStartWindow();
                    servingMgr = ServingMgr.close;
                }
                break;
            case ServingMgr.firstStart://第一次上菜
                todoOther = true;
                servingTime.gameObject.SetActive(true);
                qipao.gameObject.SetActive(true);
                servingTime_Txt.text = "第一次上菜";
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    pressLeft = false;
                    pressDown = false;
                    pressRight = false;
                    pressUp = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0f;
                }
                break;
            case ServingMgr.start://上菜
                // Later servings number the banner by currentLevel + 1 and switch to the
                // last-serving text when that number equals half of curAllMenu. With curAllMenu 6
                // the half is 3, so currentLevel 0 and 1 give numbered banners for 1 and 2, and
                // currentLevel 2 gives the last one. Unlike firstStart, the bubble is not shown
                // here.
                todoOther = true;
                //上菜时间Text
                if (currentLevel + 1 != curAllMenu * 0.5f)
                {
                    servingTime_Txt.text = string.Format("第{0}次上菜", ChangeChineseNum(currentLevel + 1));
                }
                else
                {
                    servingTime_Txt.text = "最后一次上菜";
                }
                servingTime.gameObject.SetActive(true);
                // Same countdown and press-flag clearing as firstStart, on the shared
                // servingFoodTimer.
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    //上菜结束
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    pressLeft = false;
                    pressDown = false;
                    pressRight = false;
                    pressUp = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            case ServingMgr.stop:
                if (isServing)
                {
                    ServingFood();
                    isServing = false;
                }
                servingTime.gameObject.SetActive(false);
                m_AudioMgr.RevertBattleCurrentMusic();
                todoOther = false;
                //菜用完了，手上还有夹的菜的处理
                if (Chop_One_T > 0)
                {
                    // If player one's chopstick is partway into the pot (Chop_One_T above 0) when
                    // serving ends, it is made to let go. The release sequence restarts from a
                    // zero timer, isPush_One is armed so the next push records a new start point,
                    // and the push flags are dropped so the push does not resume.
                    isLoosenOneChop = true;
                    ChopOne_Loosen_Time = 0;
                    isPush_One = true;
                    jiaquOne = false;
                    //防止在松手和放大过程中上菜，操作不了，手上保留筷子动作问题
                    isWPressed = false;
                    pressS = false;
                    pressW = false;
                }
                if (Chop_Two_T > 0)
                {
                    // Same forced release for player two's chopstick, using its own flags and
                    // timer.
                    isLoosenTwoChop = true;
                    ChopTwo_Loosen_Time = 0;
                    isPush_Two = true;
                    jiaquTwo = false;
                    //防止在松手和放大过程中上菜，操作不了，手上保留筷子动作问题
                    isWPressed_2P = false;
                    pressDown = false;
                    pressUp = false;
                }
                // Combo displays are hidden at each serving, and moving to close means the stop
                // work runs once.
                comboOne.gameObject.SetActive(false);
                comboTwo.gameObject.SetActive(false);
                servingMgr = ServingMgr.close;
                break;
            case ServingMgr.close:
                break;
        }
        // Each batch of player one's food moves through cooking, cooked and cookBad in turn.
        // cooked lasts one frame, and cookOver does nothing here.
        switch (foodOneCookMgr)
        {
            case FoodOneCookMgr.cooking:
                #region 一号选手锅具BUFF
                // While cooking, each item is put on the Default layer, and its Panel overlay is
                // shown and tinted by the pot type in title_Dic[0]. A pot id other than the three
                // handled leaves the panel as it was. After foodOneCookTime seconds the batch
                // moves to cooked, and the timer is zeroed for the next batch.
                if (foodOneCookTimer < foodOneCookTime)
                {
                    foodOneCookTimer += Time.deltaTime;
                    for (int i = 0; i < foodOne.Count; i++)
                    {
                        foodOne[i].gameObject.layer = LayerMask.NameToLayer("Default");
                        // Each entry must have a child named Food(Clone) with a Panel under it;
                        // otherwise Find returns null and the Panel lookup throws.
                        Transform food = foodOne[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101)   //烧烤锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)    //火锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)    //土锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    foodOneCookMgr = FoodOneCookMgr.cooked;
                    foodOneCookTimer = 0;
                }
                #endregion
                #region 烹饪结束提示
                // Marks the last 2.5 seconds of cooking: with foodOneCookTime 10, the window
                // covers timer values above 7.5 up to 10. Only isPlayOneHot is cleared here, and
                // nothing in this block sets it back. On the frame the state changes, the timer
                // has just been zeroed, so this check sees the full cook time remaining.
                if (foodOneCookTime - foodOneCookTimer >= 0 && foodOneCookTime - foodOneCookTimer < 2.5f)
                {
                    if (isPlayOneHot)
                    {
                        isPlayOneHot = false;
                    }
                }
                #endregion
                break;
            case FoodOneCookMgr.cooked:
                // In this single frame the batch becomes pickable. missTip is turned on, so an
                // empty pick from now on counts as a miss. Each item is added to currentFood with
                // the data of menuFood[0], its number goes into currentFood_Num, it moves to
                // m_FoodLayer, its tint panel is hidden, it gets a floating effect, and it is
                // dropped from curCookFood. Dictionary.Add throws if the same transform is already
                // a key.
                missTip = true;
                for (int i = 0; i < foodOne.Count; i++)
                {
                    currentFood.Add(foodOne[i], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                    currentFood_Num.Add(foodOne_Num[i]);
                    foodOne[i].gameObject.layer = m_FoodLayer;
                    Transform food = foodOne[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID == 101)   //烧烤锅
                    {
                        // The pot with id 101 uses the fuDong2 effect and every other pot uses
                        // fuDong. Both are placed at the food's origin at unit scale, with their
                        // two layers set to white at 0.8 alpha.
                        GameObject fuDong_Im = Instantiate(fuDong2, food);
                        fuDong_Im.transform.localPosition = Vector3.zero;
                        fuDong_Im.transform.localScale = Vector3.one;
                        fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }
                    else //其他锅
                    {
                        GameObject fuDong_Im = Instantiate(fuDong, food);
                        fuDong_Im.transform.localPosition = Vector3.zero;
                        fuDong_Im.transform.localScale = Vector3.one;
                        fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }
                    curCookFood.Remove(foodOne[i]);
                }
                // isFoodMove starts the per-frame FoodMove call below. Priority runs once for the
                // new batch, isCookingOne enables overcooking, and the batch moves to cookBad.
                isFoodMove = true;
                Priority();
                isCookingOne = true;
                foodOneCookMgr = FoodOneCookMgr.cookBad;
                break;
            case FoodOneCookMgr.cookBad:
                #region 一号选手烹饪过度状态
                if (isCookingOne && !todoOther)
                {
                    for (int i = 0; i < foodOne.Count; i++)
                    {
                        if (foodOne[i] != moveFood_Trans)
                        {
                            //时间
                            if (foodOneCookBadTimer[i] < foodOneCookBadTime)
                            {
                                // Timers are per item and indexed like foodOne, so
                                // foodOneCookBadTimer and foodOne_Alpha need at least
                                // foodOne.Count entries. A timer stops advancing once it reaches
                                // foodOneCookBadTime.
                                foodOneCookBadTimer[i] += Time.deltaTime;
                            }
                            // In the last five seconds before overcooking, the food image spins
                            // forward at 100 degrees per second while its own child spins back at
                            // the same rate. With foodOneCookBadTime 20, this runs from 15 to 20
                            // seconds.
                            if (foodOneCookBadTimer[i] < foodOneCookBadTime && foodOneCookBadTime - foodOneCookBadTimer[i] <= 5f)
                            {
                                foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                                foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                            }
                            // Once the item is overcooked, the spin continues and the image is
                            // swapped to the food_Spr_Eat sprite of the id parsed from the item's
                            // name, so the name must be an integer id. The alpha moves toward 0 at
                            // one unit per second, which takes about one second from full opacity.
                            if (foodOneCookBadTimer[i] >= foodOneCookBadTime)
                            {
                                foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                                foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                                int foodId = int.Parse(foodOne[i].gameObject.name);
                                foodOne[i].GetChild(0).GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodId].food_Spr_Eat;
                                //消失
                                if (foodOne_Alpha[i] > 0f)
                                {
                                    foodOne_Alpha[i] = Mathf.MoveTowards(foodOne_Alpha[i], 0f, Time.deltaTime);
                                    foodOne[i].GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodOne_Alpha[i]);
                                }

                                // When the fade reaches zero, the item is hidden and taken out of
                                // play by position. currentFood keys found at its localPosition
                                // are removed with the mush sound, and m_foodItem slots at that
                                // position have their index taken out of currentFood_Num. Matching
                                // is by position, not by reference.
                                if (foodOne[i].GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0f))
                                {
                                    foodOne[i].gameObject.SetActive(false);
                                    for (int j = 0; j < currentFood.Count; j++)
                                    {
                                        if (foodOne[i].localPosition == currentFood.ElementAt(j).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(j).Key);
                                            }
                                        }
                                    }
                                    // currentFood_Num is treated as a list of indexes into
                                    // m_foodItem, so the slot index j is what gets removed.
                                    for (int j = 0; j < m_foodItem.Count; j++)
                                    {
                                        if (m_foodItem[j].localPosition == foodOne[i].localPosition)
                                        {
                                            if (currentFood_Num.Contains(j))
                                            {
                                                currentFood_Num.Remove(j);
                                            }
                                        }
                                    }
                                }
                                // When currentFood is empty, overcooking for this side stops, and
                                // LevelChange is called if isLevelChange is set. This is checked
                                // inside the per-item loop, only for items already past their
                                // overcook time.
                                if (currentFood.Count == 0)
                                {
                                    isCookingOne = false;

                                    if (isLevelChange)
                                    {
                                        LevelChange();
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                break;
            case FoodOneCookMgr.cookOver:
                break;
        }
        // Player two's batches follow the same three stages as player one's, with their own
        // timers, alpha list and isCookingTwo flag.
        switch (foodTwoCookMgr)
        {
            case FoodTwoCookMgr.cooking:
                #region 二号选手锅具BUFF
                // Same tinting as player one's cooking stage, driven by foodTwo and
                // foodTwoCookTime.
                if (foodTwoCookTimer < foodTwoCookTime)
                {
                    foodTwoCookTimer += Time.deltaTime;
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        foodTwo[i].gameObject.layer = LayerMask.NameToLayer("Default");
                        Transform food = foodTwo[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101)   //烧烤锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)    //火锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)    //土锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }
                    }
                }
                else
                {
                    foodTwoCookMgr = FoodTwoCookMgr.cooked;
                    foodTwoCookTimer = 0;
                }
                #endregion
                #region 烹饪结束提示
                // Same last-2.5-seconds window, clearing isPlayTwoHot.
                if (foodTwoCookTime - foodTwoCookTimer >= 0 && foodTwoCookTime - foodTwoCookTimer < 2.5f)
                {
                    if (isPlayTwoHot)
                    {
                        isPlayTwoHot = false;
                    }
                }
                #endregion
                break;
            case FoodTwoCookMgr.cooked:
                // Same one-frame hand-over as player one's, but the food data comes from
                // menuFood[1], so the two batches can be different dishes.
                missTip = true;
                for (int i = 0; i < foodTwo.Count; i++)
                {
                    currentFood.Add(foodTwo[i], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                    currentFood_Num.Add(foodTwo_Num[i]);
                    foodTwo[i].gameObject.layer = m_FoodLayer;
                    Transform food = foodTwo[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID == 101)   //烧烤锅
                    {
                        GameObject fuDong_Im = Instantiate(fuDong2, food);
                        fuDong_Im.transform.localPosition = Vector3.zero;
                        fuDong_Im.transform.localScale = Vector3.one;
                        fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }
                    else //其他锅
                    {
                        GameObject fuDong_Im = Instantiate(fuDong, food);
                        fuDong_Im.transform.localPosition = Vector3.zero;
                        fuDong_Im.transform.localScale = Vector3.one;
                        fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }
                    curCookFood.Remove(foodTwo[i]);
                }
                isFoodMove = true;
                Priority();
                isCookingTwo = true;
                foodTwoCookMgr = FoodTwoCookMgr.cookBad;
                break;
            case FoodTwoCookMgr.cookBad:
                #region 二号选手烹饪过度状态
                // Same overcooking as player one's, on foodTwoCookBadTimer and foodTwo_Alpha. Both
                // sides share currentFood, so either side's check can find it empty and call
                // LevelChange.
                if (isCookingTwo && !todoOther)
                {
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        if (foodTwo[i] != moveFood_Trans)
                        {
                            //时间 
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime)
                            {
                                foodTwoCookBadTimer[i] += Time.deltaTime;
                            }
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime && foodTwoCookBadTime - foodTwoCookBadTimer[i] <= 5f)
                            {
                                foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                                foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                            }
                            if (foodTwoCookBadTimer[i] >= foodTwoCookBadTime)
                            {
                                foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                                foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                                int foodId = int.Parse(foodTwo[i].gameObject.name);
                                foodTwo[i].GetChild(0).GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[foodId].food_Spr_Eat;
                                //消失
                                if (foodTwo_Alpha[i] > 0f)
                                {
                                    foodTwo_Alpha[i] = Mathf.MoveTowards(foodTwo_Alpha[i], 0f, Time.deltaTime);
                                    foodTwo[i].GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodTwo_Alpha[i]);
                                }

                                if (foodTwo[i].GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0f))
                                {
                                    foodTwo[i].gameObject.SetActive(false);
                                    for (int j = 0; j < currentFood.Count; j++)
                                    {
                                        if (foodTwo[i].localPosition == currentFood.ElementAt(j).Key.localPosition)
                                        {
                                            if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                            {
                                                m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                                currentFood.Remove(currentFood.ElementAt(j).Key);
                                            }
                                        }
                                    }
                                    for (int j = 0; j < m_foodItem.Count; j++)
                                    {
                                        if (m_foodItem[j].localPosition == foodTwo[i].localPosition)
                                        {
                                            if (currentFood_Num.Contains(j))
                                            {
                                                currentFood_Num.Remove(j);
                                            }
                                        }
                                    }
                                }

                                if (currentFood.Count == 0)
                                {
                                    isCookingTwo = false;

                                    if (isLevelChange)
                                    {
                                        LevelChange();
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                break;
            case FoodTwoCookMgr.cookOver:
                break;
        }
        // The special food is a single item, foodSp, rather than a list, and goes through the same
        // cooking, cooked and cookBad stages.
        switch (foodSpCookMgr)
        {
            case FoodSpCookMgr.cooking:
                #region 吐槽状态锅具BUFF
                // Same tinting by pot type, applied to the single item.
                if (foodSpCookTimer < foodSpCookTime)
                {
                    foodSpCookTimer += Time.deltaTime;
                    foodSp.gameObject.layer = LayerMask.NameToLayer("Default");
                    Transform food = foodSp.Find("Food(Clone)");
                    if (title_Dic[0].ID == 101)   //烧烤锅
                    {
                        food.Find("Panel").gameObject.SetActive(true);
                        food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 100)    //火锅
                    {
                        food.Find("Panel").gameObject.SetActive(true);
                        food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 102)    //土锅
                    {
                        food.Find("Panel").gameObject.SetActive(true);
                        food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                    }
                }
                else
                {
                    foodSpCookMgr = FoodSpCookMgr.cooked;
                    foodSpCookTimer = 0;
                }
                #endregion
                break;
            case FoodSpCookMgr.cooked:
                // The single item is added to currentFood with data looked up by its own numeric
                // name rather than a menu entry. Unlike the player batches, Priority is not
                // called.
                missTip = true;
                currentFood.Add(foodSp, GlobalData.Instance.m_Food_Dic[int.Parse(foodSp.gameObject.name)]);
                currentFood_Num.Add(foodSp_Num);
                foodSp.gameObject.layer = m_FoodLayer;
                Transform food2 = foodSp.Find("Food(Clone)");
                food2.Find("Panel").gameObject.SetActive(false);
                if (title_Dic[0].ID == 101)   //烧烤锅
                {
                    GameObject fuDong_Im = Instantiate(fuDong2, food2);
                    fuDong_Im.transform.localPosition = Vector3.zero;
                    fuDong_Im.transform.localScale = Vector3.one;
                    fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    // The floating effect gets an extra child turned on for ids 10023, 10024 and
                    // 10026, and 10023 and 10026 share the same child. The path uses the prefab's
                    // name plus the (Clone) suffix that Instantiate adds, so it depends on the
                    // fuDong2 prefab being named fudong2.
                    if (foodSp.name == "10023")
                    {
                        food2.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food2.Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food2.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                else //其他锅
                {
                    // Same setup for every other pot, looking under fudong(Clone).
                    GameObject fuDong_Im = Instantiate(fuDong, food2);
                    fuDong_Im.transform.localPosition = Vector3.zero;
                    fuDong_Im.transform.localScale = Vector3.one;
                    fuDong_Im.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    fuDong_Im.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    if (foodSp.name == "10023")
                    {
                        food2.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food2.Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food2.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                }
                curCookFood.Remove(foodSp);
                isFoodMove = true;
                isCookingSp = true;
                foodSpCookMgr = FoodSpCookMgr.cookBad;
                break;
            case FoodSpCookMgr.cookBad:
                #region 吐槽状态时间、动画处理
                if (isCookingSp && !todoOther && foodSp != null)
                {
                    if (currentFood.ContainsKey(foodSp) && foodSp != moveFood_Trans)
                    {
                        //时间
                        if (foodSpCookBadTimer < foodSpCookBadTime)
                        {
                            foodSpCookBadTimer += Time.deltaTime;
                        }
                        if (foodSpCookBadTimer < foodSpCookBadTime && foodSpCookBadTime - foodSpCookBadTimer <= 5f)
                        {
                            foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                            foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                        }
                        if (foodSpCookBadTimer >= foodSpCookBadTime)
                        {
                            foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100f);
                            foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100f);
                            //消失
                            if (foodSp_Alpha > 0f)
                            {
                                foodSp_Alpha = Mathf.MoveTowards(foodSp_Alpha, 0f, Time.deltaTime);
                                foodSp.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodSp_Alpha);
                            }

                            // Removal is by position, as for the player batches. When currentFood
                            // ends up empty, isCookingSp is cleared and LevelChange may run.
                            if (foodSp.GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0f))
                            {
                                foodSp.gameObject.SetActive(false);
                                for (int j = 0; j < currentFood.Count; j++)
                                {
                                    if (foodSp.localPosition == currentFood.ElementAt(j).Key.localPosition)
                                    {
                                        if (currentFood.ContainsKey(currentFood.ElementAt(j).Key))
                                        {
                                            m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                            currentFood.Remove(currentFood.ElementAt(j).Key);
                                        }
                                    }
                                }
                                for (int j = 0; j < m_foodItem.Count; j++)
                                {
                                    if (m_foodItem[j].localPosition == foodSp.localPosition)
                                    {
                                        if (currentFood_Num.Contains(j))
                                        {
                                            currentFood_Num.Remove(j);
                                        }
                                    }
                                }
                            }
                            if (currentFood.Count == 0)
                            {
                                isCookingSp = false;

                                if (isLevelChange)
                                {
                                    LevelChange();
                                }
                            }
                        }
                    }
                }
                #endregion
                break;
            case FoodSpCookMgr.cookOver:
                break;
        }
        switch (levelResultOne)//将结果显示在一号显示器上
        {
            case LevelResultOne.chibao:
                LevelResultTransOne.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                todoOther = true;
                CloseSpParticle();
                if (levelResultOneTimer < levelResultOneTime)
                {
                    levelResultOneTimer += Time.deltaTime;
                }
                else
                {
                    levelResultOne = LevelResultOne.over;
                    levelResultOneTimer = 0;
                }
                break;
            case LevelResultOne.chiwan:
                LevelResultTransOne.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                todoOther = true;
                CloseSpParticle();
                if (levelResultOneTimer < levelResultOneTime)
                {
                    levelResultOneTimer += Time.deltaTime;
                }
                else
                {
                    levelResultOne = LevelResultOne.over;
                    levelResultOneTimer = 0;
                }
                break;
            case LevelResultOne.over:
                LevelResultTransOne.gameObject.SetActive(false);
                m_GameOver.gameObject.SetActive(true);
                levelResultOne = LevelResultOne.noResult;
                break;
            case LevelResultOne.noResult:
                break;
        }
        switch (levelResultTwo)//将结果显示在二号显示器上
        {
            // Player two's result uses the same sprites rotated 180 degrees, so it faces the
            // opposite edge of the screen from player one's.
            case LevelResultTwo.chibao:
                LevelResultTransTwo.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 180);
                CloseSpParticle();
                todoOther = true;
                if (levelResultTwoTimer < levelResultTwoTime)
                {
                    levelResultTwoTimer += Time.deltaTime;
                }
                else
                {
                    levelResultTwo = LevelResultTwo.over;
                    levelResultTwoTimer = 0;
                }
                break;
            case LevelResultTwo.chiwan:
                LevelResultTransTwo.GetComponent<Image>().sprite = chiwan_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 180);
                todoOther = true;
                CloseSpParticle();
                if (levelResultTwoTimer < levelResultTwoTime)
                {
                    levelResultTwoTimer += Time.deltaTime;
                }
                else
                {
                    levelResultTwo = LevelResultTwo.over;
                    levelResultTwoTimer = 0;
                }
                break;
            case LevelResultTwo.over:
                LevelResultTransTwo.gameObject.SetActive(false);
                m_GameOver.gameObject.SetActive(true);
                levelResultTwo = LevelResultTwo.noResult;
                break;
            case LevelResultTwo.noResult:
                break;
        }
        // winOne asks for an early decision. The side with the larger degree bar value wins; if
        // the bars are equal, the larger raw degree wins, and a tie there too goes to player one.
        // The winner's result is chiwan either way. Example: bars of 0.6 and 0.4 give player one
        // the win, and vectory_One goes up by one. winOne is cleared after one frame whether or
        // not a result was shown.
        if (winOne)//快上结束菜时是否提前结束的比较
        {
            qipao.gameObject.SetActive(false);
            if (redDegreeBar.value > blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    //一号玩家赢了
                    vectory_One++;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    todoOther = true;
                    levelResultOne = LevelResultOne.chiwan;
                    uictrl.ShowGameOver(true, vectory_One, vectory_Two,true);
                    isShowResult = false;
                }
            }
            else if (redDegreeBar.value < blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    //二号玩家赢了
                    vectory_Two++;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    levelResultTwo = LevelResultTwo.chiwan;
                    uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                    todoOther = true;
                    isShowResult = false;
                }
            }
            else if (redDegreeBar.value == blueDegreeBar.value)
            {
                if (isShowResult)
                {
                    //饱腹度大小比较
                    if (TwoDegree > OneDegree)
                    {
                        //二号玩家赢了
                        vectory_Two++;
                        m_UI.SetAsLastSibling();
                        m_UI.gameObject.SetActive(true);
                        levelResultTwo = LevelResultTwo.chiwan;
                        uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                        todoOther = true;
                        isShowResult = false;
                    }
                    else
                    {
                        //一号玩家赢了
                        vectory_One++;
                        m_UI.SetAsLastSibling();
                        m_UI.gameObject.SetActive(true);
                        todoOther = true;
                        levelResultOne = LevelResultOne.chiwan;
                        uictrl.ShowGameOver(true, vectory_One, vectory_Two,true);
                        isShowResult = false;
                    }
                }
            }
            winOne = false;
        }
        // While play is open, a side whose degree reaches its AI's Feed_degree wins with the
        // chibao result and the burp sound. Player one is checked first. If both reach the limit
        // on the same frame, isShowResult is already false when player two is checked, so only
        // player one's win is recorded. The bubble is hidden whenever either limit is reached.
        if (!todoOther)
        {
            if (OneDegree >= GlobalData.Instance.m_AI_Dic[redId].Feed_degree)
            {
                qipao.gameObject.SetActive(false);
                if (isShowResult)
                {
                    //一号玩家赢了
                    vectory_One++;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                    todoOther = true;
                    levelResultOne = LevelResultOne.chibao;
                    uictrl.ShowGameOver(true, vectory_One, vectory_Two, true);
                    isShowResult = false;
                }
            }
            if (TwoDegree >= GlobalData.Instance.m_AI_Dic[blueId].Feed_degree)
            {
                qipao.gameObject.SetActive(false);
                if (isShowResult)
                {
                    //二号玩家赢了
                    vectory_Two++;
                    m_UI.SetAsLastSibling();
                    m_UI.gameObject.SetActive(true);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                    levelResultTwo = LevelResultTwo.chibao;
                    uictrl.ShowGameOver(false, vectory_One, vectory_Two, true);
                    todoOther = true;
                    isShowResult = false;
                }
            }
        }

        #region 一号玩家松开筷子
        // Player one's release sequence; the degree bar is enabled only while it runs. The
        // jiaquOne latch plays the chopOne animation once at the start. After the red AI's
        // pickSpeed seconds, the sequence ends, progress is reset, RayCastOnFood is run at
        // iTems_One, and now_One is then read as the pick result.
        if (isLoosenOneChop)
        {
            redDegreeBar.enabled = true;
            if (jiaquOne)
            {
                aniOne.Play("chopOne");
                jiaquOne = false;
            }
            ChopOne_Loosen_Time += Time.deltaTime;
            if (ChopOne_Loosen_Time > GlobalData.Instance.m_AI_Dic[redId].pickSpeed)
            {
                jiaquOne = true;
                ChopOne_Loosen_Time = 0;
                isLoosenOneChop = false;
                Chop_One_T = 0;
                RayCastOnFood(iTems_One);
                if (now_One)//是否选中食物
                {
                    // A hit with no food id returns from Update at once, so every section after
                    // this one is skipped for this frame. isLoosenOneChop is already cleared, so
                    // the release does not repeat.
                    if (now_food_One == 0)
                    {
                        return;
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    // Ids 10023, 10024 and 10026 go to the throw sequence, and any other id goes
                    // to eating. The chopstick's current z angle is saved in oneEular so both
                    // sequences can restore it.
                    if (now_food_One == 10023 || now_food_One == 10024 || now_food_One == 10026)
                    {
                        EatSpOne = true;
                    }
                    else
                    {
                        EatChopOne = true;
                    }
                    oneEular = ChopsticksOne.transform.eulerAngles.z;
                    now_One = false;
                    isGetTipChance = false;
                }
                else//未选中食物
                {
                    // A pick that finds nothing, when player one is not knocked back, shows a
                    // ripple at the tip with a random rotation and restarts its particle system by
                    // stopping and then playing it. If missTip is on, the combo is reset, a pooled
                    // miss marker is shown and ChopEmptyOne is called. The chopstick then snaps
                    // back to its start point, and isPush_One is armed for the next push.
                    if (!isOneBeBack)
                    {
                        bowen1.position = iTems_One.transform.position;
                        bowen1.gameObject.SetActive(true);
                        bowen1.transform.GetComponent<ParticleSystem>().Stop();
                        bowen1.transform.GetComponent<ParticleSystem>().Play();
                        bowen1.transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));

                        if (missTip)
                        {
                            if (combo_One > 0)
                            {
                                combo_One = 0;
                                comboOne.gameObject.SetActive(false);
                            }
                            Transform miss = m_PoolMgr.SpawnMiss("Game");
                            miss.transform.localScale = Vector3.one;
                            miss.transform.position = iTems_One.transform.position;
                            miss.gameObject.SetActive(true);
                            ChopEmptyOne();
                        }

                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        ChopsticksOne.transform.position = start_point_One;
                        Chop_One_T = 0;
                        if (Chop_One_T == 0)
                        {
                            isPush_One = true;
                        }
                    }
                }
            }
        }
        else
        {
            redDegreeBar.enabled = false;
        }
        #endregion

        #region 一号玩家吃筷子
        // Eating pulls player one's chopstick down 130 world units per second. It turns toward 90
        // or 270 degrees at 160 degrees per second, depending on which quarter its angle is in,
        // and the chew sound is requested every frame. Once its local y drops below -1000, it
        // returns to its start point and saved angle, the held item image is hidden, and the next
        // push is armed.
        if (EatChopOne)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatOneTime += Time.deltaTime;
            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130f, 0);
            if (ChopsticksOne.transform.eulerAngles.z >= 0 && ChopsticksOne.transform.eulerAngles.z <= 90)
            {
                ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 160f);
            }
            if (ChopsticksOne.transform.eulerAngles.z > 270 && ChopsticksOne.transform.eulerAngles.z <= 360)
            {
                ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 160f);
            }
            if (ChopsticksOne.transform.localPosition.y < -1000)
            {
                EatChopOne = false;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                iTems_One.GetComponent<Image>().enabled = false;
                Chop_One_T = 0;
                if (Chop_One_T == 0)
                {
                    isPush_One = true;
                }
                eatOneTime = 0f;
            }
        }
        #endregion

        #region 一号玩家吃吐槽
        // Throwing a special food follows one of two mirrored arcs chosen by oneEular. For angles
        // from 0 to 100, the chopstick winds up by turning forward at 300 degrees per second while
        // sliding down, until the angle reaches oneEular + 60. After a 0.1 second hold, it swings
        // back at 320 + oneEular degrees per second while rising 200 units per second. Example:
        // oneEular 40 winds up to 100, releases at or below 50, and ends between 350 and 360.
        if (EatSpOne)
        {
            if (start_point_One.x >= 0 && oneEular < 0)
            {
                oneEular = 0;
            }
            if (!isResetThrow_One)
            {
                if (oneEular >= 0 && oneEular <= 100)
                {
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z < oneEular + 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 300f);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130f, 0);
                        }
                        else
                        {
                            if (throwOneTimer < 0.1f)
                            {
                                throwOneTimer += Time.deltaTime;
                            }
                            else
                            {
                                isOneThrow = true;
                            }
                        }
                    }
                    if (isOneThrow)
                    {
                        //抛出食物
                        if (!isActiveThrow_One)
                            if (ChopsticksOne.transform.eulerAngles.z <= (oneEular + 60) * 0.5f)
                            {
                                // The release fires once per throw, guarded by isActiveThrow_One.
                                // The held image is hidden, and its position becomes throwTarget,
                                // where the thrown copy will appear.
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * (320f + oneEular));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200f, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 350f && ChopsticksOne.transform.eulerAngles.z <= 360f)
                        {
                            isResetThrow_One = true;
                        }
                    }
                }
                else if (oneEular >= 260 && oneEular <= 360)
                {
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z > oneEular - 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 300f);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130f, 0);
                        }
                        else
                        {
                            if (throwOneTimer < 0.1f)
                            {
                                throwOneTimer += Time.deltaTime;
                            }
                            else
                            {
                                isOneThrow = true;
                            }
                        }
                    }
                    if (isOneThrow)
                    {
                        //抛出食物
                        if (!isActiveThrow_One)
                            if (ChopsticksOne.transform.eulerAngles.z >= oneEular - 30)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget = iTems_One.position;
                                isThrowFood_One = true;
                            }
                        ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * (320f + (360f - oneEular)));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200f, 0);
                        if (ChopsticksOne.transform.eulerAngles.z > 0f && ChopsticksOne.transform.eulerAngles.z <= 10)
                        {
                            isResetThrow_One = true;
                        }
                    }
                }
            }
            else
            {
                // On the frame after the arc ends, every throw flag is cleared and the sound for
                // food id 10023 plays. The chopstick returns to its start point and saved angle
                // with the next push armed.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_One = false;
                isResetThrow_One = false;
                EatSpOne = false;
                isOneThrow = false;
                throwOneTimer = 0;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                Chop_One_T = 0;
                if (Chop_One_T == 0)
                {
                    isPush_One = true;
                }
            }
        }
        #endregion

        #region 丢出吐槽
        // On the first frame, the thrown copy is made from moveFood under pot, placed at
        // throwTarget and given the eaten sprite at native size. It then flies up 2000 local units
        // per second while spinning 500 degrees per second, for as long as isThrowFood_One stays
        // set.
        if (isThrowFood_One)
        {
            if (!isCreateThrowOne)
            {
                isCreateThrowOne = true;
                throwFoodOne = Instantiate(moveFood, pot).transform;
                throwFoodOne.localScale = Vector3.one;
                throwFoodOne.position = throwTarget;
                Transform food = throwFoodOne.Find("MoveFood");
                food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_One].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodOne != null)
            {
                throwFoodOne.localPosition += new Vector3(0, Time.deltaTime * 2000f, 0);
                throwFoodOne.Rotate(Vector3.forward * Time.deltaTime * 500);
            }
            if (!isGetSpMiss)
            {
                // The hit roll happens once per throw: probability is 0 to 99, and it hits when
                // below 100 minus the blue AI's missSp. With missSp 30, rolls 0 to 69 hit, a 70
                // percent chance. A hit turns missTip off, plays a sound, and triggers the emotion
                // and Skill for the food; a miss shows the deyi emotion. The roll is kept in
                // SpMissValue_One for the cleanup below.
                isGetSpMiss = true;
                int probability = Random.Range(0, 100);
                SpMissValue_One = probability;
                if (probability < 100 - GlobalData.Instance.m_AI_Dic[blueId].missSp)
                {
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_One == 10023)
                    {
                        Emotion(tu);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10024)
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                    else if (now_food_One == 10026)
                    {
                        Emotion(mengbi);
                        Skill(now_food_One);
                    }
                }
                else
                {
                    Emotion(deyi);
                }
            }
        }
        if (!todoOther)
        {
            if (SpMissValue_One >= 100 - GlobalData.Instance.m_AI_Dic[blueId].missSp)//蓝方吐槽miss
            {
                if (throwFoodOne.localPosition.y >= 1000f)
                {
                    SpMissValue_One = 0;
                    Destroy(throwFoodOne.gameObject);
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    isGetSpMiss = false;
                }
            }
        }
        #endregion

        #region 二号玩家松开筷子
        // Player two's release mirrors player one's, using the blue AI's pickSpeed and the ChopTwo
        // animation. Chop_Two_T is not zeroed before the raycast here, only in the miss branch.
        if (isLoosenTwoChop)
        {
            blueDegreeBar.enabled = true;
            if (jiaquTwo)
            {
                aniTwo.Play("ChopTwo");
                jiaquTwo = false;
            }
            ChopTwo_Loosen_Time += Time.deltaTime;
            if (ChopTwo_Loosen_Time > GlobalData.Instance.m_AI_Dic[blueId].pickSpeed)
            {
                jiaquTwo = true;
                ChopTwo_Loosen_Time = 0;
                isLoosenTwoChop = false;
                RayCastOnFood(iTems_Two);
                if (now_Two)//是否选中食物
                {
                    // As for player one, a hit with no food id returns from Update and skips the
                    // rest of the frame.
                    if (now_food_Two == 0)
                    {
                        return;
                    }
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_Two == 10023 || now_food_Two == 10024 || now_food_Two == 10026)
                    {
                        EatSpTwo = true;
                    }
                    else
                    {
                        EatChopTwo = true;
                    }
                    twoEular = ChopsticksTwo.transform.eulerAngles.z;
                    now_Two = false;
                    isGetTipChance = false;
                }
                else//未选中食物
                {
                    // Same miss handling as player one, with bowen2, combo_Two and ChopEmptyTwo.
                    if (!isTwoBeBack)
                    {
                        bowen2.position = iTems_Two.transform.position;
                        bowen2.gameObject.SetActive(true);
                        bowen2.transform.GetComponent<ParticleSystem>().Stop();
                        bowen2.transform.GetComponent<ParticleSystem>().Play();
                        bowen2.transform.eulerAngles = new Vector3(0, 0, Random.Range(0, 360));
                        if (missTip)
                        {
                            if (combo_Two > 0)
                            {
                                combo_Two = 0;
                                comboTwo.gameObject.SetActive(false);
                            }
                            Transform miss = m_PoolMgr.SpawnMiss("Game");
                            miss.transform.localScale = Vector3.one;
                            miss.transform.position = iTems_Two.transform.position;
                            miss.gameObject.SetActive(true);
                            ChopEmptyTwo();
                        }

                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        ChopsticksTwo.transform.position = start_point_Two;
                        Chop_Two_T = 0;
                        if (Chop_Two_T == 0)
                        {
                            isPush_Two = true;
                        }
                    }
                }
            }
        }
        else
        {
            blueDegreeBar.enabled = false;
        }
        #endregion

        #region 二号玩家吃筷子
        // Player two's chopstick works from the opposite side, so eating moves it up and turns it
        // toward 90 or 270 from within the 90-to-270 half. It resets once its local y passes 1000.
        if (EatChopTwo)
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatTwoTime += Time.deltaTime;
            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130f, 0);
            if (ChopsticksTwo.transform.eulerAngles.z >= 90 && ChopsticksTwo.transform.eulerAngles.z <= 180)
            {
                ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 160f);
            }
            if (ChopsticksTwo.transform.eulerAngles.z > 180 && ChopsticksTwo.transform.eulerAngles.z <= 270)
            {
                ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 160f);
            }
            if (ChopsticksTwo.transform.localPosition.y > 1000)
            {
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                iTems_Two.transform.GetComponent<Image>().enabled = false;
                Chop_Two_T = 0;
                if (Chop_Two_T == 0)
                {
                    isPush_Two = true;
                }
                EatChopTwo = false;
                eatTwoTime = 0f;
            }
        }
        #endregion

        #region 二号玩家吃吐槽
        // Player two's throw arcs mirror player one's. From 90 to 180, the chopstick winds back to
        // twoEular - 60 while rising, releases at or above twoEular - 30, then swings forward at
        // 320 + (360 - twoEular) degrees per second while dropping 200 units per second, ending
        // between 180 and 190. Example: twoEular 150 winds to 90, releases at 120 and swings at
        // 530 degrees per second.
        if (EatSpTwo)
        {
            if (twoEular < 0)
            {
                twoEular = 0;
            }
            if (!isResetThrow_Two)
            {
                if (twoEular >= 90 && twoEular <= 180)
                {
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z > twoEular - 60)
                        {
                            ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 300f);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130f, 0);
                        }
                        else
                        {
                            if (throwTwoTimer < 0.1f)
                            {
                                throwTwoTimer += Time.deltaTime;
                            }
                            else
                            {
                                isTwoThrow = true;
                            }
                        }
                    }
                    if (isTwoThrow)
                    {
                        //抛出食物
                        if (!isActiveThrow_Two)
                            if (ChopsticksTwo.transform.eulerAngles.z >= twoEular - 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }
                        ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * (320f + (360f - twoEular)));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200f, 0);
                        if (ChopsticksTwo.transform.eulerAngles.z > 180f && ChopsticksTwo.transform.eulerAngles.z <= 190f)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                }
                else if (twoEular > 180 && twoEular <= 270)
                {
                    // Above 180 up to 270, the wind-up turns forward to twoEular + 60 and the
                    // release comes at or below twoEular + 30. The swing back then runs at 320 +
                    // twoEular degrees per second until the angle is between 170 and 180. Example:
                    // twoEular 220 winds to 280, releases at 250 and swings at 540 degrees per
                    // second.
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 60)
                        {
                            ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 300f);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130f, 0);
                        }
                        else
                        {
                            if (throwTwoTimer < 0.1f)
                            {
                                throwTwoTimer += Time.deltaTime;
                            }
                            else
                            {
                                isTwoThrow = true;
                            }
                        }
                    }
                    if (isTwoThrow)
                    {
                        //抛出食物
                        if (!isActiveThrow_Two)
                            if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }
                        ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * (320f + twoEular));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200f, 0);
                        if (ChopsticksTwo.transform.eulerAngles.z > 170f && ChopsticksTwo.transform.eulerAngles.z <= 180f)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                }
            }
            else
            {
                // Same end-of-throw reset as player one, with player two's flags, start point and
                // saved angle.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_Two = false;
                isResetThrow_Two = false;
                EatSpTwo = false;
                isTwoThrow = false;
                throwTwoTimer = 0;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                Chop_Two_T = 0;
                if (Chop_Two_T == 0)
                {
                    isPush_Two = true;
                }
            }
        }
        #endregion

        #region 丢出吐槽
        // Player two's thrown copy flies down instead of up. It rolls against the red AI's missSp
        // and shows its reactions through EmotionMy.
        if (isThrowFood_Two)
        {
            if (!isCreateThrowTwo)
            {
                isCreateThrowTwo = true;
                throwFoodTwo = Instantiate(moveFood, pot).transform;
                throwFoodTwo.localScale = Vector3.one;
                throwFoodTwo.position = throwTarget_Two;
                Transform food = throwFoodTwo.Find("MoveFood");
                food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_Two].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodTwo != null)
            {

                throwFoodTwo.localPosition -= new Vector3(0, Time.deltaTime * 2000f, 0);
                throwFoodTwo.Rotate(Vector3.back * Time.deltaTime * 500);
            }
            if (!isGetSpMiss_Two)
            {
                isGetSpMiss_Two = true;
                int probability = Random.Range(0, 100);
                SpMissValue_Two = probability;
                if (probability < 100 - GlobalData.Instance.m_AI_Dic[redId].missSp)
                {
                    missTip = false;
                    m_AudioMgr.PlayDynamicFoodEatAudioByName(10024);
                    if (now_food_Two == 10023)
                    {
                        EmotionMy(tuMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10024)
                    {
                        EmotionMy(mengbiMy);
                        Skill(now_food_Two);
                    }
                    else if (now_food_Two == 10026)
                    {
                        EmotionMy(mengbiMy);
                        Skill(now_food_Two);
                    }
                }
                else
                {
                    EmotionMy(deyiMy);
                }
            }
        }
        if (!todoOther)
        {
            // Same miss cleanup, triggered once the copy has passed local y -1000.
            if (SpMissValue_Two >= 100 - GlobalData.Instance.m_AI_Dic[redId].missSp)//红方吐槽miss
            {
                if (throwFoodTwo.localPosition.y <= -1000f)
                {
                    SpMissValue_Two = 0;
                    Destroy(throwFoodTwo.gameObject);
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    isGetSpMiss_Two = false;
                }
            }
        }
        #endregion

        #region 特殊状态时间管理
        // spMgr times the special states. Each lasts its own time, then ResetChop is called and
        // the state returns to idle. vomitTimer and changeTimer are each shared by the My and
        // Rival variants.
        switch (spMgr)
        {
            case SpMgr.havoc:
                if (havocTimer < havocTime)
                {
                    havocTimer += Time.deltaTime;
                }
                else
                {
                    print("havocTimer=== " + havocTimer);
                    havocTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitMy:
                // During vomitMy, OneDegree drains by the Feed_degree of food 10023 per second,
                // and the red bar is refreshed. With Feed_degree 10 and vomitTime 3, up to 30 is
                // removed. The degree is only checked against zero before each step.
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (OneDegree > 0)
                    {
                        OneDegree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(redDegreeBar, OneDegree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitRival:
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (TwoDegree > 0)
                    {
                        TwoDegree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(blueDegreeBar, TwoDegree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.idle:
                break;
            case SpMgr.changeMy:
                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                    // The switch indicator fills from 0 to 1 over changeTime while the label
                    // counts whole seconds down. With changeTime 5 and changeTimer 1.3, the fill
                    // is 0.26 and the label shows 4.
                    switchMy.fillAmount = changeTimer / changeTime;
                    switchMyNum.text = ((int)changeTime - (int)changeTimer).ToString();
                }
                else
                {
                    changeTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.changeRival:
                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                    switchRival.fillAmount = changeTimer / changeTime;
                    switchRivalNum.text = ((int)changeTime - (int)changeTimer).ToString();
                }
                else
                {
                    changeTimer = 0;
                    ResetChop();
                    spMgr = SpMgr.idle;
                }
                break;
        }
        #endregion

        #region 一号玩家打退
        // Each knock-back runs in three steps. backStart cancels player two's release on every
        // frame, starts the fire particles once through isPlayPart, and after backTime seconds
        // plays the hit sound and shows deseMy. backing, a single frame, marks player two as
        // knocked back and sets TwoBeatk. backOver re-arms player two's push, clears its push
        // flags, restarts its release and hides the fire. backTimer and isPlayPart are shared with
        // the other knock-back.
        switch (oneBack)
        {
            //开始打退一号玩家
            case OneBack.backStart:
                //一号玩家达到打退状态
                isLoosenTwoChop = false;
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                }
                if (backTimer < backTime)
                {
                    backTimer += Time.deltaTime;
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    backTimer = 0;
                    EmotionMy(deseMy);
                    oneBack = OneBack.backing;
                }
                break;
            //执行一打退动作
            case OneBack.backing:
                isTwoBeBack = true;
                OneBeatk = false;
                TwoBeatk = true;
                oneBack = OneBack.backOver;
                break;
            //一号玩家打退结束
            case OneBack.backOver:
                isPush_Two = true;
                isWPressed_2P = false;
                pressDown = false;
                pressUp = false;
                isLoosenTwoChop = true;
                Chop_Two_T = 0;
                isPlayPart = false;
                fire.gameObject.SetActive(false);
                oneBack = OneBack.normal;
                break;
            case OneBack.normal:
                break;
        }
        #endregion

        #region 二号玩家打退
        // The mirror image of the block above, acting on player one: it cancels and later restarts
        // player one's release and sets OneBeatk.
        switch (twoBack)
        {
            //开始打退二号玩家
            case TwoBack.backStart:
                //二号玩家达到打退状态
                isLoosenOneChop = false;
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                }
                if (backTimer < backTime)
                {
                    backTimer += Time.deltaTime;
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    backTimer = 0;
                    Emotion(dese);
                    twoBack = TwoBack.backing;
                }
                break;
            //执行二打退动作
            case TwoBack.backing:
                isOneBeBack = true;
                OneBeatk = true;
                TwoBeatk = false;
                twoBack = TwoBack.backOver;
                break;
            //二号玩家打退结束
            case TwoBack.backOver:
                isPush_One = true;
                isWPressed = false;
                pressS = false;
                pressW = false;
                isLoosenOneChop = true;
                Chop_One_T = 0;
                isPlayPart = false;
                fire.gameObject.SetActive(false);
                twoBack = TwoBack.normal;
                break;
            case TwoBack.normal:
                break;
        }
        #endregion

        #region 对战状态筷子处理
        // A fight hides both key hints. On its first frame, the two halves of each pair are spread
        // 5 units apart, push progress is zeroed, the current start points are kept as fight
        // positions, and AI_Push is set. Fight_Ani then runs every frame until Fight_Time seconds
        // have passed.
        if (fight)
        {
            wasd.gameObject.SetActive(false);
            wasd_2P.gameObject.SetActive(false);
            if (!fight_init)
            {
                chopOne_One.transform.localPosition += new Vector3(5, 0, 0);
                chopOne_Two.transform.localPosition += new Vector3(-5, 0, 0);
                chopTwo_One.transform.localPosition += new Vector3(5, 0, 0);
                chopTwo_Two.transform.localPosition += new Vector3(-5, 0, 0);
                Chop_Two_T = 0;
                Chop_One_T = 0;
                fight_pos_One = start_point_One;
                fight_pos_Two = start_point_Two;
                AI_Push = true;
                fight_init = true;
            }
            Fight_Ani();
            chopsticks_Fight_Time += Time.deltaTime;
            if (chopsticks_Fight_Time > Fight_Time)
            {
                fight_init = false;
                fire.gameObject.SetActive(false);
                // The fight is decided by fightMgr.sco_value against 0.5. Above it, OneBeatk is
                // set and chopstick two returns to its start. At exactly 0.5, both chopsticks
                // return and there is no knock-back. Below it, TwoBeatk is set and chopstick one
                // returns. Afterwards the halves go back to -50 and 50, and sco_value is reset to
                // 0.5 for the next fight.
                if (fightMgr.sco_value > 0.5f)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    Emotion(dese);
                    EmotionMy(kuqiMy);
                    OneBeatk = true;
                    TwoBeatk = false;
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else if(fightMgr.sco_value == 0.5f)
                {
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                }
                else
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    EmotionMy(deseMy);
                    Emotion(kuqi);
                    OneBeatk = false;
                    TwoBeatk = true;
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                }
                isStartFight = false;
                wasd.gameObject.SetActive(true);
                wasd_2P.gameObject.SetActive(true);
                chopOne_One.localPosition = new Vector3(-50, 5, 0);
                chopOne_Two.localPosition = new Vector3(50, 5, 0);
                chopTwo_One.localPosition = new Vector3(-50, 5, 0);
                chopTwo_Two.localPosition = new Vector3(50, 5, 0);
                fightMgr.sco_value = 0.5f;
                Chop_One_T = 0;
                Chop_Two_T = 0;
                chopsticks_Fight_Time = 0;
                fight = false;
                isGetHit = false;
                isHit = false;
                fire.gameObject.SetActive(false);
                fight_Trans.gameObject.SetActive(false);
                todoOther = false;
                isPush_One = true;
                isPush_Two = true;
                isWPressed = false;
                isWPressed_2P = false;
                isPressWRelease = false;
                isPressUpRelease = false;
                pressS = false;
                pressW = false;
                pressUp = false;
                pressDown = false;
            }
        }
        #endregion

        #region 一号玩家吐槽后放大缩小
        // OneBeBack runs on every frame while OneBeatk stays set, whether it was set by the fight
        // result or the knock-back above.
        if (OneBeatk)
        {
            OneBeBack();
        }
        #endregion

        #region 二号玩家吐槽后放大缩小
        if (TwoBeatk)
        {
            TwoBeBack();
        }
        #endregion

        #region 食物图片左右移动
        // FoodMove runs every frame once any batch has become pickable.
        if (isFoodMove)
        {
            FoodMove();
        }
        #endregion

        #region 玩家操作
        if (!todoOther)
        {
            if (!EatChopOne && !OneBeatk && !EatSpOne)
            {
                if (Chop_One_T <= 0 && !pressS && !pressW)
                {
                    if (isAPressed)
                    {
                        pressD = false;
                        pressA = true;
                        if (Chop_One_T != 0)
                        {
                            Chop_One_T = 0;
                        }
                        // Each frame A is held, the chopstick orbits the pot centre by the red
                        // AI's moveSpeed degrees, negative for A and positive for D. It only
                        // orbits while below the pot centre. If a step carries it above, it is
                        // pinned to that side at Pot_Width * 31/40 from the centre, just under it,
                        // facing 90 or -90. Example: Pot_Width 400 puts it 310 units out. The -90
                        // reads back as 270, which the edge hint below tests for.
                        One_angleMove = -GlobalData.Instance.m_AI_Dic[redId].moveSpeed;
                        if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                        {
                            ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, One_angleMove);
                            if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x > pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 31f/ 40f, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                            }
                            if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x < pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 31f/ 40f, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                            }
                        }
                    }
                    // A release flag is consumed as soon as it is seen, so one key-up clears
                    // pressA once.
                    if (isAPressedUp)
                    {
                        pressA = false;
                        isAPressedUp = false;
                    }
                    if (isDPressed)
                    {
                        pressA = false;
                        pressD = true;
                        if (Chop_One_T != 0)
                        {
                            Chop_One_T = 0;
                        }
                        // D turns the other way, with the same orbit and pinning limits.
                        One_angleMove = GlobalData.Instance.m_AI_Dic[redId].moveSpeed;
                        if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                        {
                            ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, One_angleMove);
                            if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x > pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 31f/ 40f, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                            }
                            if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x < pot.transform.position.x)
                            {
                                ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 31f/ 40f, pot.transform.localPosition.y - 0.01f, 0);
                                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                            }
                        }
                    }
                    if (isDPressedUp)
                    {
                        pressD = false;
                        isDPressedUp = false;
                    }
                }
                if (!pressA && !pressD)
                {
                    // Pushing works only while no turn key is active. On the first frame of a
                    // push, the start point and angle are recorded. Progress then grows 0.02 per
                    // frame up to 1, which takes 50 frames, and the chopstick is placed on the
                    // straight line from its start to the pot centre, so at 0.5 it is halfway.
                    // RayCastOnChopsticks runs at the tip each frame.
                    if (isWPressed)
                    {
                        if (isChopOneMoving)
                        {
                            m_AudioMgr.RevertLoosenOneCurrentMusic();
                            isChopOneMoving = false;
                        }
                        pressW = true;
                        isResetOne = false;
                        if (Chop_One_T <= 0)
                        {
                            if (isPush_One)
                            {
                                start_point_One = ChopsticksOne.transform.position;
                                oneEular = ChopsticksOne.transform.eulerAngles.z;
                                isPush_One = false;
                            }
                        }
                        if (Chop_One_T < 1f)
                        {
                            Chop_One_T += 0.02f;
                        }
                        isPressWRelease = true;
                        ChopsticksOne.transform.position = Vector3.Lerp(start_point_One, pot.transform.position, Chop_One_T);
                        RayCastOnChopsticks(iTems_One);
                    }
                }
            }
                // Player two is read separately, so player one eating or being knocked back does
                // not stop player two. Player two's D key turns by +moveSpeed and A by -moveSpeed,
                // and the chopstick only orbits while above the pot centre.
                if (!EatChopTwo && !TwoBeatk && !EatSpTwo)
                {
                    if (Chop_Two_T <= 0 && !pressUp && !pressDown)
                    {
                        if (isDPressed_2P)
                        {
                            pressLeft = true;
                            pressRight = false;
                            if (Chop_Two_T != 0)
                            {
                                Chop_Two_T = 0;
                            }
                            Two_angleMove = GlobalData.Instance.m_AI_Dic[blueId].moveSpeed;
                            if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
                            {
                                ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, Two_angleMove);
                                if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x > pot.transform.position.x)
                                {
                                    // Player two's chopstick is pinned at Pot_Width * 31/43.5 from
                                    // the centre, just above it. With Pot_Width 400, that is about
                                    // 285 units out.
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 31f/ 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                                if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x < pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 31f/ 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
                                }
                            }
                        }
                        if (isDPressedUp_2P)
                        {
                            pressLeft = false;
                            isDPressedUp_2P = false;
                        }
                        if (isAPressed_2P)
                        {
                            pressRight = true;
                            pressLeft = false;
                            if (Chop_Two_T != 0)
                            {
                                Chop_Two_T = 0;
                            }
                            Two_angleMove = -GlobalData.Instance.m_AI_Dic[blueId].moveSpeed;
                            if (ChopsticksTwo.transform.position.y > pot.transform.position.y)
                            {
                                ChopsticksTwo.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, Two_angleMove);
                                if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x > pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 31f/ 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 90);
                                }
                                if (ChopsticksTwo.transform.position.y < pot.transform.position.y && ChopsticksTwo.transform.position.x < pot.transform.position.x)
                                {
                                    ChopsticksTwo.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 31f/ 43.5f, pot.transform.localPosition.y + 0.01f, 0);
                                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 270);
                                }
                            }
                        }
                        if (isAPressedUp_2P)
                        {
                            pressRight = false;
                            isAPressedUp_2P = false;
                        }
                    }
                    if (!pressLeft && !pressRight)
                    {
                        // Same push as player one's, using Chop_Two_T and start_point_Two.
                        if (isWPressed_2P)
                        {
                            pressUp = true;
                            isResetTwo = false;
                            if (isChopTwoMoving)
                            {
                                m_AudioMgr.RevertLoosenTwoCurrentMusic();
                                isChopTwoMoving = false;
                            }
                            if (Chop_Two_T <= 0)
                            {
                                if (isPush_Two)
                                {
                                    start_point_Two = ChopsticksTwo.transform.position;
                                    twoEular = ChopsticksTwo.transform.eulerAngles.z;
                                    isPush_Two = false;
                                }
                            }
                            if (Chop_Two_T < 1f)
                            {
                                Chop_Two_T += 0.02f;
                            }
                            isPressUpRelease = true;
                            ChopsticksTwo.transform.position = Vector3.Lerp(start_point_Two, pot.transform.position, Chop_Two_T);
                            RayCastOnChopsticks(iTems_Two);
                        }
                    }
                }
        }
        #endregion

        #region 筷子边界提醒效果
        // Outside a fight, a chopstick resting at 90 or 270 degrees, the angles it is pinned to at
        // the pot's edges, shows a stop image. The image fades from full to clear at 2 per second,
        // taking half a second, then hides. isOneReachLimit keeps it from showing again until the
        // chopstick leaves that angle. Unity's Vector3 equality allows a tiny tolerance.
        if (!fight)
        {
            if (ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 270))
            {
                if (!isOneReachLimit)
                {
                    stopOne.gameObject.SetActive(true);
                    if (alpha_StopOne > 0)
                    {
                        alpha_StopOne = Mathf.MoveTowards(alpha_StopOne, 0, Time.deltaTime * 2f);
                        stopOne.GetComponent<Image>().color = new Color(1, 1, 1, alpha_StopOne);
                    }
                    if (stopOne.GetComponent<Image>().color == new Color(1, 1, 1, 0))
                    {
                        stopOne.gameObject.SetActive(false);
                        isOneReachLimit = true;
                        alpha_StopOne = 1;
                    }
                }
            }
            else
            {
                stopOne.gameObject.SetActive(false);
                alpha_StopOne = 1;
                isOneReachLimit = false;
            }
            if (ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 270))
            {
                if (!isTwoReachLimit)
                {
                    stopTwo.gameObject.SetActive(true);
                    // Player two's hint hides on the frame after its alpha reaches 0, through the
                    // else branch, whereas player one's hides on the same frame by checking the
                    // colour.
                    if (alpha_StopTwo > 0)
                    {
                        alpha_StopTwo = Mathf.MoveTowards(alpha_StopTwo, 0, Time.deltaTime * 2f);
                        stopTwo.GetComponent<Image>().color = new Color(1, 1, 1, alpha_StopTwo);
                    }
                    else
                    {
                        stopTwo.gameObject.SetActive(false);
                        isTwoReachLimit = true;
                        alpha_StopTwo = 1;
                    }
                }
            }
            else
            {
                stopTwo.gameObject.SetActive(false);
                isTwoReachLimit = false;
                alpha_StopTwo = 1f;
            }
        }
        #endregion

        #region 筷子归位处理

        #region 1号筷子
        // A chopstick at its local origin, while not eating or throwing, is marked for reset. Once
        // resetOneTimer is above 1, its push is cancelled and it returns to its start point and
        // angle. This method does not advance resetOneTimer; it only zeroes it while the chopstick
        // is away from the origin.
        if (ChopsticksOne.transform.localPosition == new Vector3(0, 0, 0) && !EatChopOne && !EatSpOne)
        {
            resetOne = ResetOne.reset;
            if (resetOneTimer > 1f)
            {
                pressW = false;
                isWPressed = false;
                isResetOne = true;
                ChopsticksOne.transform.position = start_point_One;
                ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
            }
        }
        else
        {
            resetOneTimer = 0f;
        }
        #endregion

        #region 2号筷子
        if (ChopsticksTwo.transform.localPosition == new Vector3(0, 0, 0) && !EatChopTwo && !EatSpTwo)
        {
            // Same reset for player two's chopstick, using resetTwoTimer and start_point_Two.
            resetTwo = ResetTwo.reset;
            if (resetTwoTimer > 1f)
            {
                pressUp = false;
                isWPressed_2P = false;
                isResetTwo = true;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
            }
        }
        else
        {
            resetTwoTimer = 0f;
        }

        // Keeps both chopsticks on their parent's z = 0 plane, since the world-space Lerp and
        // RotateAround calls above can leave a nonzero local z.
        if (ChopsticksOne.transform.localPosition.z < 0 || ChopsticksOne.transform.localPosition.z > 0)
        {
            ChopsticksOne.transform.localPosition = new Vector3(ChopsticksOne.transform.localPosition.x, ChopsticksOne.transform.localPosition.y, 0);
        }
        if (ChopsticksTwo.transform.localPosition.z < 0 || ChopsticksTwo.transform.localPosition.z > 0)
        {
            ChopsticksTwo.transform.localPosition = new Vector3(ChopsticksTwo.transform.localPosition.x, ChopsticksTwo.transform.localPosition.y, 0);
        }
        #endregion

        #endregion
    }
}
