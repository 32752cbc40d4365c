using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour
{
    void Update()
    {
        //金额增加动画播放
        switch (goldAddtweenCtrl)
        {
                // Each animator trigger fires once, because the state drops straight back to idle.
                // Setting goldAddtweenCtrl again is the only way to replay the animation, and the
                // win and loss branches below set it to resualtTween.
                case GoldAddTweenCtrl.startTween:
                goldAnima.SetTrigger("Add");
                goldAddtweenCtrl = GoldAddTweenCtrl.idle;
                break;
                case GoldAddTweenCtrl.resualtTween:
                goldAnima.SetTrigger("Result");
                goldAddtweenCtrl = GoldAddTweenCtrl.idle;
                break;
                case GoldAddTweenCtrl.idle:
                break;

        }

        //倒计时
        if (countdown.gameObject.activeSelf)
        {
            // While paused, the countdown neither advances nor finishes, because startTime only
            // changes inside this branch.
            if (!isPause)
            {
                if(startTime > 0)
                {
                    // The decrement comes before indexing, so the last step can push startTime
                    // below zero. Casting to int truncates toward zero, so a value such as -0.02
                    // still picks sprite index 0. numberBig_Spr therefore needs an entry for every
                    // whole second from 0 up to the starting value's integer part. Example: 3.4
                    // shows index 3, and 2.9 shows index 2.
                    startTime -= Time.deltaTime;
                    countdown.GetComponent<Image>().sprite = numberBig_Spr[(int)startTime];
                    
                    // Each of the four one-shot flags lets the tick sound play only on the first
                    // frame of its whole second. Without them, the sound call would repeat on
                    // every frame while (int)startTime stays at that value. The flags are not
                    // re-armed anywhere in this method.
                    if((int)startTime == 3)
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

                    // Applied on every frame after the sprite swap, so each digit is drawn at its
                    // own native size with its aspect ratio kept.
                    countdown.GetComponent<Image>().preserveAspect = true;
                    countdown.GetComponent<Image>().SetNativeSize();

                }
                else if(startTime <= 0)
                {
                    // Reached on the first frame after startTime falls to zero or below. Hiding
                    // countdown here makes the outer activeSelf check fail from the next frame on,
                    // so this start-up block runs once per countdown.
                    m_singleStartWindow.gameObject.SetActive(false);
                    singleStartBackground.gameObject.SetActive(false);
                    countdown.gameObject.SetActive(false);       
                    //开始计时

                    pause.GetComponent<Button>().enabled = true;
                    pause.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                    singleStartMenu_Txt.text = null;
                    todoOther = false;
                    isServing = true;

                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Serving);
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hot);

                    servingMgr = ServingMgr.firstStart;
                }
            }
        }
       

        //计时器播放
        switch (servingMgr)
        {
            // The match phase lasts 2.5 seconds of servingFoodTimer. The rival is revealed between
            // 1.5 and 2.5 seconds, and the duel HUD appears once the timer runs out.
            case ServingMgr.match:

                todoOther = true;
                if (servingFoodTimer < 2.5f)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    // The timer is reset because the serving states below reuse servingFoodTimer.
                    // The objects enabled next are the two chopsticks, the W/A/D buttons, both
                    // degree displays, both percentages, both names and the gold display.
                    servingFoodTimer = 0;
                    match.gameObject.SetActive(false);
                    ChopsticksOne.gameObject.SetActive(true);
                    // Both halves of the rival's chopstick take the same sprite, looked up through
                    // the current level's chop_ID in the global chop table.
                    chopTwo_One.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[level_Dic[currentLevel_ID].chop_ID].spr.spr;
                    chopTwo_Two.GetComponent<Image>().sprite = GlobalData.Instance.m_Chop_Dic[level_Dic[currentLevel_ID].chop_ID].spr.spr;
                    ChopsticksTwo.gameObject.SetActive(true);
                    btnA.gameObject.SetActive(true);
                    btnD.gameObject.SetActive(true);
                    btnW.gameObject.SetActive(true);
                    myDegree.gameObject.SetActive(true);
                    rivalDegree.gameObject.SetActive(true);
                    myPercent.gameObject.SetActive(true);
                    rivalPercent.gameObject.SetActive(true);
                    myName.gameObject.SetActive(true);
                    rivalName.gameObject.SetActive(true);
                    gold.gameObject.SetActive(true);

                    // Moving to close makes this completion step run once, right after the HUD is
                    // enabled and SingleStartWindow is called.
                    SingleStartWindow();
                    servingMgr = ServingMgr.close;

                }
                //匹配时间段
                if(servingFoodTimer >= 1.5f && servingFoodTimer <2.5f)
                {
                    if (!isMatchOver)
                    {
                        // CancelInvoke with no arguments stops every pending Invoke scheduled on
                        // this MonoBehaviour before the rival's final name and avatar are set.
                        CancelInvoke();
                        // The rival's display name is two GetRandomName results joined with no
                        // separator. The avatar comes from the AI table entry for the current
                        // level's rival_ID, and the name is copied to rivalName_Txt so the match
                        // card and the in-game label agree.
                        blueName.text = string.Format("{0}{1}", GetRandomName(true), GetRandomName(false));
                        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID].fightSpr.icon;
                        blueAvatar.preserveAspect = true;
                        match.GetComponent<Animator>().SetBool("Avatar", true);

                        rivalName_Txt.text = blueName.text;
                        isMatchOver = true;
                    }                 
                }
                
                
                break;
            // The first serving always uses serving index 0 and a fixed banner text. Later
            // servings go through the start state instead, and servingTime stays visible until the
            // stop state hides it.
            case ServingMgr.firstStart:
                todoOther = true;
                servingTime.gameObject.SetActive(true);
                qipao.gameObject.SetActive(true);
                servingTime_Txt.text = "第一次上菜";
                curServingCount = 0;
                if(servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    // Clearing all four press flags when the banner ends stops a key that was held
                    // during the banner from being treated as still active when control returns.
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            case ServingMgr.start:
                todoOther = true;
                // Later banners take their label from currentLevel. When currentLevel + 1 equals
                // half of curAllMenu, the banner reads as the last serving. Example: curAllMenu 6
                // gives 3.0, so currentLevel 2 gets the last-serving text, while currentLevel 0 or
                // 1 get a numbered banner built by ChangeChineseNum(currentLevel + 1).
                if (currentLevel + 1 != curAllMenu * 0.5f)
                {
                    servingTime_Txt.text = string.Format("第{0}次上菜", ChangeChineseNum(currentLevel + 1));
                }
                else
                {
                    servingTime_Txt.text = "最后一次上菜";
                }
                servingTime.gameObject.SetActive(true);
                if (servingFoodTimer < servingFoodTimerEnd)
                {
                    servingFoodTimer += Time.deltaTime;
                }
                else
                {
                    // The serving index passed to ServingFood is captured only when the banner
                    // finishes, from the value currentLevel has at that moment.
                    curServingCount = currentLevel;
                    pressA = false;
                    pressS = false;
                    pressD = false;
                    pressW = false;
                    servingMgr = ServingMgr.stop;
                    servingFoodTimer = 0;
                }
                break;
            case ServingMgr.stop:

                if(isServing)
                {
                    ServingFood(curServingCount);
                    isServing = false;
                }
                
                servingTime.gameObject.SetActive(false);

                m_AudioMgr.RevertBattleCurrentMusic();

                todoOther = false;
                // Chop_One_T above zero means the player's chopstick had started pushing toward
                // the pot when the banner interrupted it. Restarting the release timer and
                // clearing the press flags sends it down the normal release path.
                if (Chop_One_T > 0)
                {
                    isLoosenOneChop = true;
                    ChopOne_Loosen_Time = 0;
                    isPush_One = true;
                    jiaquOne = false;
                    isWPressed = false;
                    pressS = false;
                    pressW = false;
                }
                if (Chop_Two_T > 0)
                {
                    // The rival's push is cancelled only when it has not already caught food
                    // (now_Two) and is not mid-eat, so a caught pick is allowed to finish.
                    if (!now_Two && !EatChopTwo)
                    {
                        isLoosenTwoChop = true;
                        ChopTwo_Loosen_Time = 0;
                        AI_Push = false;
                        jiaquTwo = false;
                    }
                }

                // Both hit flags are cleared and both combo displays are hidden at every serving.
                isGetHit = false;
                isHit = false;
                comboOne.gameObject.SetActive(false);
                comboTwo.gameObject.SetActive(false);
                servingMgr = ServingMgr.close;
                break;
                
            case ServingMgr.close:
                break;
        }

        switch (foodOneCookMgr)
        {
            // Each menu-food pipeline runs cooking, then cooked, then cookBad. Cooking tints the
            // items for foodOneCookTime seconds, cooked registers them as edible in a single
            // frame, and cookBad ages each uneaten item on its own timer until it fades out.
            case FoodOneCookMgr.cooking:

                if (foodOneCookTimer < foodOneCookTime)
                {
                    foodOneCookTimer += Time.deltaTime;

                    for (int i = 0; i < foodOne.Count; i++)
                    {

                        // Layer 0 is set on every frame of cooking, and the cooked state restores
                        // m_FoodLayer, so an item is on the food layer only after it has finished
                        // cooking.
                        foodOne[i].gameObject.layer = 0;

                        // Every item needs a child named Food(Clone) with a Panel child, otherwise
                        // Find returns null and the Panel access throws. The tint depends on
                        // title_Dic[0].ID: each of the three pot IDs gets its own colour at 0.8
                        // alpha, and any other ID leaves the panel untouched.
                        var food = foodOne[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101)//清汤锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                          food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if(title_Dic[0].ID == 100)//药膳锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if(title_Dic[0].ID == 102)//辣油锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                        }

                    }

                }
                else
                {
                    // The timer is reset on the switch so the next cooking cycle starts from zero.
                    // Before this branch is reached, the timer can overshoot foodOneCookTime by up
                    // to one frame's deltaTime.
                    foodOneCookMgr = FoodOneCookMgr.cooked;
                    foodOneCookTimer = 0;
                }

                // True while fewer than 2.5 seconds of cooking remain. Example: a cook time of 8
                // clears isPlayOneHot once the timer passes 5.5.
                if(foodOneCookTime - foodOneCookTimer >= 0f&&foodOneCookTime - foodOneCookTimer<2.5f)
                {
                    if (isPlayOneHot)
                    {
                        isPlayOneHot = false;
                    }
                }

                break;
            case FoodOneCookMgr.cooked:
                // missTip turns the miss feedback in the release blocks below back on. A
                // successful special-food throw switches it off.
                missTip = true;
                // When the menu food's ko_food matches the rival chopstick's kingof, each item
                // goes to the front of prefer_Food, except that a foodSp already at the head keeps
                // first place. Examples: [foodSp, X] plus item Y becomes [foodSp, Y, X], and [X]
                // plus Y becomes [Y, X]. Items that do not match are appended at the end.
                for (int i = 0; i < foodOne.Count; i++)
                { 
                    //如果食物是AI喜欢吃的食物，则放置在领头位置1
                    if (GlobalData.Instance.m_Food_Dic[menuFood[0]].ko_food == fight_Dic[ChopsticksTwo].kingof)
                    {
                       
                        if (prefer_Food.Count != 0)
                        {
                            if (prefer_Food[0] == foodSp)
                            {
                                prefer_Food.Insert(1, foodOne[i]);
                            }
                            else
                            {
                                prefer_Food.Insert(0, foodOne[i]);
                            }

                        }
                        else
                        {
                            prefer_Food.Insert(0, foodOne[i]);
                        }

                    }
                    else
                    {
                        prefer_Food.Add(foodOne[i]);
                    }
                    
                    // An item becomes edible by entering currentFood, keyed by its Transform, with
                    // menuFood[0]'s data. Its slot number from foodOne_Num goes into
                    // currentFood_Num, and its layer returns to m_FoodLayer.
                    currentFood.Add(foodOne[i], GlobalData.Instance.m_Food_Dic[menuFood[0]]);
                    currentFood_Num.Add(foodOne_Num[i]);
                    foodOne[i].gameObject.layer = m_FoodLayer;

                    // The tint panel is hidden and a floating overlay is instantiated under the
                    // food: fuDong2 for pot ID 101, fuDong for every other pot. Both of the
                    // overlay's shui layers are set to white at 0.8 alpha.
                    var food = foodOne[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID==101)
                    {
                        GameObject sfuDong = Instantiate(fuDong2, food);
                        sfuDong.transform.localPosition = Vector3.zero;
                        sfuDong.transform.localScale = Vector3.one;
                        sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);

                    }
                    else
                    {
                        GameObject sfuDong = Instantiate(fuDong, food);
                        sfuDong.transform.localPosition = Vector3.zero;
                        sfuDong.transform.localScale = Vector3.one;
                        sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }//红油

                    #region cooking_BUG

                    //食物全部烹制时设置的判定框未清空，这里清空判定框内的食物
                    if (curCookFood.ContainsKey(foodOne[i]))
                    {

                        // ContainsKey guards the removal, so items that were never registered in
                        // curCookFood are skipped.
                        curCookFood.Remove(foodOne[i]);
                    }

                    #endregion
                }
                // isFoodMove makes FoodMove run from the call near the end of Update. Priority is
                // re-run because the edible set has changed, and isCookingOne then enables decay.
                isFoodMove = true;
                Priority();
                isCookingOne = true;
                foodOneCookMgr = FoodOneCookMgr.cookBad;
                break;
            case FoodOneCookMgr.cookBad:
                if (isCookingOne&&!todoOther)
                {
                    for (int i = 0; i < foodOne.Count; i++)
                    {

                        // The item currently being carried (moveFood_Trans) neither ages nor
                        // fades. Each item has its own slot in foodOneCookBadTimer, indexed the
                        // same way as foodOne.
                        if (foodOne[i] != moveFood_Trans)
                        {

                            if (foodOneCookBadTimer[i] < foodOneCookBadTime)
                            {
                                foodOneCookBadTimer[i] += Time.deltaTime;

                            }
                            if (foodOneCookBadTimer[i] < foodOneCookBadTime)
                            {
                                // During the last five seconds before spoiling, the item's first
                                // child spins forward at 100 degrees per second while that child's
                                // own first child spins back at the same rate. Rotate works in
                                // local space, so the two cancel out: the inner image keeps its
                                // screen angle while the outer one turns. Example: a spoil time of
                                // 20 starts the spin at 15 seconds.
                                if (foodOneCookBadTime - foodOneCookBadTimer[i] <= 5)
                                {
                                    foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                    foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                }
                            }

                            if (foodOneCookBadTimer[i] >= foodOneCookBadTime)
                            {
                                foodOne[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodOne[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                // After spoiling, alpha moves toward 0 at one unit per second, so
                                // an alpha of 1 fades out in one second. MoveTowards lands exactly
                                // on 0, which lets the exact colour comparison below succeed.
                                if (foodOne_Alpha[i] > 0)
                                {
                                    foodOne_Alpha[i] = Mathf.MoveTowards(foodOne_Alpha[i], 0, Time.deltaTime);
                                    foodOne[i].GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodOne_Alpha[i]);
                                }

                                if (foodOne[i].GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0))
                                {
                                    // Once fully transparent, the item is hidden and removed from
                                    // prefer_Food, currentFood and currentFood_Num, and Mush plays
                                    // for each currentFood entry removed.
                                    foodOne[i].gameObject.SetActive(false);

                                    for (int j = 0; j < prefer_Food.Count; j++)
                                    {
                                        if (prefer_Food[j] == foodOne[i])
                                        {
                                            if (prefer_Food.Contains(prefer_Food[j]))
                                            {
                                                prefer_Food.Remove(prefer_Food[j]);
                                            }

                                        }
                                    }
                                    // The currentFood entry is found by matching localPosition
                                    // with the keys. The slot number is the index j of the
                                    // m_foodItem entry sitting at the same localPosition, which is
                                    // how currentFood_Num entries are identified.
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

                                // This check sits inside the spoiled branch. The cycle ends, and
                                // LevelChange runs if isLevelChange is set, only on a frame where
                                // a spoiled item is processed and currentFood, which also holds
                                // food from the other pipelines, is empty.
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
               
                break;
            case FoodOneCookMgr.cookOver:
                break;
        }
        // The second menu food uses the same pipeline with its own timers, alpha slots, slot list
        // and menuFood[1]. Changes to one block generally need matching changes in the other.
        switch (foodTwoCookMgr)
        {
            case FoodTwoCookMgr.cooking:

                if (foodTwoCookTimer < foodTwoCookTime)
                {
                    foodTwoCookTimer += Time.deltaTime;
                    for (int i = 0; i < foodTwo.Count; i++)
                    {

                        foodTwo[i].gameObject.layer = 0;

                        var food = foodTwo[i].Find("Food(Clone)");
                        if (title_Dic[0].ID == 101)//清汤锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 100)//药膳锅
                        {
                            food.Find("Panel").gameObject.SetActive(true);
                            food.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                        }
                        else if (title_Dic[0].ID == 102)//辣油锅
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

                // The same final 2.5-second window as the first pipeline; all it does is clear
                // isPlayTwoHot.
                if (foodTwoCookTime - foodTwoCookTimer >= 0f && foodTwoCookTime - foodTwoCookTimer < 2.5f)
                {
                 if(isPlayTwoHot)
                 {
                        isPlayTwoHot = false;
                 }
                }

                break;
            case FoodTwoCookMgr.cooked:
                // Items are ordered in prefer_Food by the same rule as the first pipeline: to the
                // front for a match with the rival chopstick's kingof, behind a leading foodSp,
                // and appended otherwise.
                missTip = true;
                for (int i = 0; i < foodTwo.Count; i++)
                {
                    //如果食物是AI喜欢吃的食物，则放置在领头位置1
                    if (GlobalData.Instance.m_Food_Dic[menuFood[1]].ko_food == fight_Dic[ChopsticksTwo].kingof)
                    {
                        if (prefer_Food.Count != 0)
                        {
                            if (prefer_Food[0] == foodSp)
                            {
                                prefer_Food.Insert(1, foodTwo[i]);
                            }
                            else
                            {
                                prefer_Food.Insert(0, foodTwo[i]);
                            }

                        }
                        else
                        {
                            prefer_Food.Insert(0, foodTwo[i]);
                        }
                    }
                    else
                    {
                        prefer_Food.Add(foodTwo[i]);
                    }
                    
                    // Each item is registered with menuFood[1]'s data and its slot from
                    // foodTwo_Num, back on m_FoodLayer. Its tint panel is then swapped for the
                    // overlay chosen by pot ID.
                    currentFood.Add(foodTwo[i], GlobalData.Instance.m_Food_Dic[menuFood[1]]);
                    currentFood_Num.Add(foodTwo_Num[i]);
                    foodTwo[i].gameObject.layer = m_FoodLayer;

                    var food = foodTwo[i].Find("Food(Clone)");
                    food.Find("Panel").gameObject.SetActive(false);
                    if (title_Dic[0].ID == 101)//清汤锅
                    {
                        GameObject sfuDong = Instantiate(fuDong2, food);
                        sfuDong.transform.localPosition = Vector3.zero;
                        sfuDong.transform.localScale = Vector3.one;
                        sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }
                    else
                    {
                        GameObject sfuDong = Instantiate(fuDong, food);
                        sfuDong.transform.localPosition = Vector3.zero;
                        sfuDong.transform.localScale = Vector3.one;
                        sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                        sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    }//红油
                    #region cooking_BUG
                    //食物全部烹制时设置的判定框未清空，这里清空判定框内的食物
                    if (curCookFood.ContainsKey(foodTwo[i]))
                    {

                        curCookFood.Remove(foodTwo[i]);
                    }

                    #endregion
                }
                // The second pipeline also enables FoodMove and calls Priority, then arms its own
                // decay flag.
                isFoodMove = true;
                Priority();
                isCookingTwo = true;
                foodTwoCookMgr = FoodTwoCookMgr.cookBad;
                break;
            case FoodTwoCookMgr.cookBad:
                // The same decay path as the first pipeline, using foodTwoCookBadTimer,
                // foodTwoCookBadTime and foodTwo_Alpha, with the carried item skipped.
                if (isCookingTwo&&!todoOther)
                {
                    for (int i = 0; i < foodTwo.Count; i++)
                    {
                        if (foodTwo[i] != moveFood_Trans)
                        {
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime)
                            {
                                foodTwoCookBadTimer[i] += Time.deltaTime;

                            }
                            if (foodTwoCookBadTimer[i] < foodTwoCookBadTime)
                            {
                                // The warning spin in the final five seconds; the inner child's
                                // reverse spin keeps its screen angle fixed.
                                if (foodTwoCookBadTime - foodTwoCookBadTimer[i] <= 5)
                                {
                                    foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                    foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                }
                            }

                            if (foodTwoCookBadTimer[i] >= foodTwoCookBadTime)
                            {
                                foodTwo[i].GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodTwo[i].GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                                // Fades at one unit per second; the exact zero reached by
                                // MoveTowards triggers the hide below.
                                if (foodTwo_Alpha[i] > 0)
                                {
                                    foodTwo_Alpha[i] = Mathf.MoveTowards(foodTwo_Alpha[i], 0, Time.deltaTime);
                                    foodTwo[i].GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodTwo_Alpha[i]);
                                }

                                if (foodTwo[i].GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0))
                                {
                                    // Removal follows the first pipeline: hide, remove from
                                    // prefer_Food, remove from currentFood by matching position,
                                    // and remove the m_foodItem slot index from currentFood_Num.
                                    foodTwo[i].gameObject.SetActive(false);
                                    for (int j = 0; j < prefer_Food.Count; j++)
                                    {
                                        if (prefer_Food[j] == foodTwo[i])
                                        {
                                            if (prefer_Food.Contains(prefer_Food[j]))
                                            {
                                                prefer_Food.Remove(prefer_Food[j]);
                                            }
                                        }
                                    }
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

                                // Ends the second cycle once currentFood is empty, possibly
                                // calling LevelChange.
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

                break;
            case FoodTwoCookMgr.cookOver:
                break;
        }

        switch (foodSpCookMgr)
        {
            case FoodSpCookMgr.cooking:
                // The special food is a single Transform with scalar timers instead of lists.
                // Cooking tints its panel by pot ID for foodSpCookTime seconds, and the menu
                // pipelines' final hot-window check has no counterpart here.
                if (foodSpCookTimer < foodSpCookTime)
                {
                    foodSpCookTimer += Time.deltaTime;
                    foodSp.gameObject.layer = 0;

                    var cookFood =foodSp.Find("Food(Clone)");

                    if (title_Dic[0].ID == 101)//清汤锅
                    {
                        cookFood.Find("Panel").gameObject.SetActive(true);
                        cookFood.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.65f, 0.44f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 100)//药膳锅
                    {
                        cookFood.Find("Panel").gameObject.SetActive(true);
                        cookFood.Find("Panel").GetComponent<Image>().color = new Color(0.94f, 0.27f, 0.02f, 0.8f);
                    }
                    else if (title_Dic[0].ID == 102)//辣油锅
                    {
                        cookFood.Find("Panel").gameObject.SetActive(true);
                        cookFood.Find("Panel").GetComponent<Image>().color = new Color(0.78f, 0.18f, 0.08f, 0.8f);
                    }
                }
                else
                {
                    foodSpCookMgr = FoodSpCookMgr.cooked;
                    foodSpCookTimer = 0;

                } 
               
                break;
            case FoodSpCookMgr.cooked:
                missTip = true;
                // The special item always goes to the very front of prefer_Food. Its data key is
                // parsed from the GameObject name, so foodSp has to carry a numeric food ID as its
                // name; int.Parse throws a FormatException for any other name.
                prefer_Food.Insert(0, foodSp);
                currentFood.Add(foodSp, GlobalData.Instance.m_Food_Dic[int.Parse(foodSp.gameObject.name)]);
                currentFood_Num.Add(foodSp_Num);
                foodSp.gameObject.layer = m_FoodLayer;

                var food = foodSp.Find("Food(Clone)");
                food.Find("Panel").gameObject.SetActive(false);

                // The overlay is chosen by pot ID as for menu food, then one extra marker under
                // the new clone is enabled by name. 10023 and 10026 share heianqixishiwu, 10024
                // enables lvyanshiwu and 10025 enables jinshanshanshiwu, while any other name
                // enables none. The Find path must match the instantiated prefab's clone name.
                if (title_Dic[0].ID == 101)//清汤锅
                {
                    GameObject sfuDong = Instantiate(fuDong2, food);
                    sfuDong.transform.localPosition = Vector3.zero;
                    sfuDong.transform.localScale = Vector3.one;
                    sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    if (foodSp.name == "10023")
                    {
                        food.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food.Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10025")
                    {
                        food.Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food.Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    
                }
                else
                {
                    GameObject sfuDong = Instantiate(fuDong, food);
                    sfuDong.transform.localPosition = Vector3.zero;
                    sfuDong.transform.localScale = Vector3.one;
                    sfuDong.transform.Find("shui").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    sfuDong.transform.Find("shui1").GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.8f);
                    if (foodSp.name == "10023")
                    {
                        food.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10024")
                    {
                        food.Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10025")
                    {
                        food.Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(true);
                    }
                    else if (foodSp.name == "10026")
                    {
                        food.Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(true);
                    }

                }//红油


                #region cooking_BUG

                //食物全部烹制时设置的判定框未清空，这里清空判定框内的食物

                #endregion

                if (curCookFood.ContainsKey(foodSp))
                {

                    // The item leaves curCookFood once cooked, if it was registered there.
                    curCookFood.Remove(foodSp);
                }

                // Like the menu pipelines, this enables FoodMove, reruns Priority and arms decay
                // for the special item.
                isFoodMove = true;
                Priority();
                isCookingSp = true;
                foodSpCookMgr = FoodSpCookMgr.cookBad;
                break;
            case FoodSpCookMgr.cookBad:
                // foodSp may be null here. Decay runs only while foodSp is still a key of
                // currentFood and is not being carried, so once the fade below removes it, this
                // state does nothing further.
                if (isCookingSp&&!todoOther&&foodSp!=null)
                {
                    if (currentFood.ContainsKey(foodSp) && foodSp != moveFood_Trans)
                    {
                        if (foodSpCookBadTimer < foodSpCookBadTime)
                        {
                            foodSpCookBadTimer += Time.deltaTime;

                        }
                        if (foodSpCookBadTimer < foodSpCookBadTime)
                        {
                            if (foodSpCookBadTime - foodSpCookBadTimer <= 5)
                            {
                                foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                                foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                            }
                        }

                        // Spoiling follows the menu pipelines: a five-second warning spin, a fade
                        // at one unit per second, then hiding and removal from currentFood and
                        // currentFood_Num by matching position.
                        if (foodSpCookBadTimer >= foodSpCookBadTime)
                        {
                            foodSp.GetChild(0).Rotate(Vector3.forward * Time.deltaTime * 100);
                            foodSp.GetChild(0).GetChild(0).transform.Rotate(Vector3.back * Time.deltaTime * 100);
                            if (foodSp_Alpha > 0)
                            {
                                foodSp_Alpha = Mathf.MoveTowards(foodSp_Alpha, 0, Time.deltaTime);
                                foodSp.GetChild(0).GetComponent<Image>().color = new Color(1f, 1f, 1f, foodSp_Alpha);
                            }

                            if (foodSp.GetChild(0).GetComponent<Image>().color == new Color(1f, 1f, 1f, 0))
                            {
                                foodSp.gameObject.SetActive(false);

                                for (int i = 0; i < currentFood.Count; i++)
                                {
                                    if (foodSp.localPosition == currentFood.ElementAt(i).Key.localPosition)
                                    {
                                        if (currentFood.ContainsKey(currentFood.ElementAt(i).Key))
                                        {
                                            m_AudioMgr.PlayDynamicAudioByName(MusicType.Mush);
                                            currentFood.Remove(currentFood.ElementAt(i).Key);
                                        }

                                    }
                                }

                                for (int i = 0; i < m_foodItem.Count; i++)
                                {

                                    if (m_foodItem[i].localPosition == foodSp.localPosition)
                                    {
                                        if (currentFood_Num.Contains(i))
                                        {
                                            currentFood_Num.Remove(i);
                                        }

                                    }
                                }
                            }

                            // The special pipeline shares the same end condition, an empty
                            // currentFood, and likewise calls LevelChange when isLevelChange is
                            // set.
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
                break;
            case FoodSpCookMgr.cookOver:
                break;
        }
        
        //胜负判定
        switch (levelResultOne)
        {
            case LevelResultOne.chibao:

                LevelResultTransOne.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransOne.gameObject.SetActive(true);
                // The rival's result image is reset to zero rotation whenever the player's result
                // is shown.
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 0);
                todoOther = true;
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
                LevelResultTransTwo.localEulerAngles = new Vector3(0, 0, 0);
                todoOther = true;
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
                // Runs for a single frame. Besides showing the results screen, a player win adds
                // one to the win count of the current pot title and of the chopstick in use,
                // saving each, then saves the battle result. isLevelCtrl is raised and the state
                // moves on, so none of this repeats.
                LevelResultTransOne.gameObject.SetActive(false);

              
                m_Resluts.gameObject.SetActive(true);                
                CloseSpParticle();
                uictrl.ShowSingleGameOver(true,level_gold_win, level_int_win, Inarow, GlobalData.Instance.eatCountSort_Dic);
                GlobalData.Instance.m_Title_Dic[title_Dic[0].ID].title_WinCount++;
                GlobalData.Instance.SaveTitleCount();

                GlobalData.Instance.m_Chop_Dic[GlobalData.Instance.curUsingChop].chop_WinCount++;
                GlobalData.Instance.SaveChopWinCount();
                GlobalData.Instance.SaveBattleResult();
                isLevelCtrl = true;
                levelResultOne = LevelResultOne.unlock;
                

                break;
            case LevelResultOne.unlock:
                // Polling isPlaying on the constant Win source delays the unlock window until the
                // win sound has finished, then passes the saved integral to UnlockWindow.
                if (!m_AudioMgr.m_ConstSourceMap[MusicType.Win].isPlaying)
                {
                    UnlockWindow(GlobalData.Instance.Playerintegral);

                    levelResultOne = LevelResultOne.noResult;
                }
                break;
            case LevelResultOne.noResult:
                break;

        }
        switch (levelResultTwo)
        {
            case LevelResultTwo.chibao:
                // The rival's result path mirrors the player's, but its over state records no
                // title or chopstick win counts and its unlock step waits for the Fail sound
                // instead.
                LevelResultTransTwo.GetComponent<Image>().sprite = chibao_Spr;
                LevelResultTransTwo.gameObject.SetActive(true);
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
            case LevelResultTwo.over:
                LevelResultTransTwo.gameObject.SetActive(false);
                m_Resluts.gameObject.SetActive(true);
                CloseSpParticle();
                uictrl.ShowSingleGameOver(false, level_gold_fail, level_int_fail, Inarow, GlobalData.Instance.eatCountSort_Dic);
                GlobalData.Instance.SaveBattleResult();
                isLevelCtrl = true;
                levelResultTwo = LevelResultTwo.unlock;
                break;
            case LevelResultTwo.unlock:
                if (!m_AudioMgr.m_ConstSourceMap[MusicType.Fail].isPlaying)
                {
                    UnlockWindow(GlobalData.Instance.Playerintegral);

                    levelResultTwo = LevelResultTwo.noResult;
                }
               
                break;
            case LevelResultTwo.noResult:
                break;
        }

        if(winOne)
        { 
            // winOne decides the round by comparing the two degree bars once, then clears itself.
            // isresults makes the payout happen only once per round, so any later trigger in the
            // same round changes nothing.
            m_AudioMgr.StopBattleCurrentMusic();
            
            // The higher bar wins. On equal bars, the raw degrees decide, and the player wins
            // unless AI_Degree is greater. Example: equal bars with both degrees at 40 count as a
            // player win.
            if (myDegreeBar.value > rivalDegreeBar.value)
            {
                if(isresults)
                {
                    // A win adds 1 to Inarow and applies the level's win gold and integral to the
                    // saved player totals. ConfirmResult and GetEatCountDic run first, and the
                    // chiwan result sequence starts.
                    Inarow++;
                    ConfirmResult();
                    GetEatCountDic();

                    goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                    levelResultOne = LevelResultOne.chiwan;
                    
                    GlobalData.Instance.PlayerGold += level_gold_win;
                    GlobalData.Instance.Playerintegral += level_int_win;
                    GlobalData.Instance.SaveplayerInfo();
                    todoOther = true;
                    isresults = false;
                    showResults = true;
                }

            }
            else if (myDegreeBar.value < rivalDegreeBar.value)
            {
                if(isresults)
                {
                    // A loss leaves Inarow unchanged and applies the fail amounts instead.
                    ConfirmResult();
                    GetEatCountDic();
                    todoOther = true;
                    goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                    levelResultTwo = LevelResultTwo.chiwan;
                    
                    GlobalData.Instance.PlayerGold += level_gold_fail;
                    GlobalData.Instance.Playerintegral += level_int_fail;
                    GlobalData.Instance.SaveplayerInfo();
                    isresults = false;
                    showResults = true;
                }

            }
            else if (rivalDegreeBar.value == myDegreeBar.value)
            {
                if(isresults)
                {
                    // Tie-break on equal bars: a strictly larger AI_Degree gives the rival the
                    // win.
                    if (AI_Degree > player_Degree)
                    {
                        ConfirmResult();
                        GetEatCountDic();
                        todoOther = true;
                        goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                        levelResultTwo = LevelResultTwo.chiwan;                       
                        GlobalData.Instance.PlayerGold += level_gold_fail;
                        GlobalData.Instance.Playerintegral += level_int_fail;
                        GlobalData.Instance.SaveplayerInfo();
                        isresults = false;
                        showResults = true;
                    }
                    else
                    {
                        Inarow++;
                        ConfirmResult();
                        GetEatCountDic();
                        goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                        levelResultOne = LevelResultOne.chiwan;
                       
                        GlobalData.Instance.PlayerGold += level_gold_win;
                        GlobalData.Instance.Playerintegral += level_int_win;
                        GlobalData.Instance.SaveplayerInfo();
                        todoOther = true;
                        isresults = false;
                        showResults = true;
                    }
                }               
            }
            winOne = false;
        }

        //判定玩家赢得比赛
        if (player_Degree >= GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].Feed_degree)
        {

            // A full stomach ends the round at once. The player is checked first, against the
            // Feed_degree of the player avatar's AI entry, so if both sides reach their limits in
            // the same frame the player gets the chibao win. The music stop repeats on every frame
            // the condition holds, while the payout is guarded by isresults.
            m_AudioMgr.StopBattleCurrentMusic();
            
            if(isresults)
            {
                todoOther = true;

                Inarow++;
                ConfirmResult();
                GetEatCountDic();
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                levelResultOne = LevelResultOne.chibao;                
                GlobalData.Instance.PlayerGold += level_gold_win;
                GlobalData.Instance.Playerintegral += level_int_win;
                GlobalData.Instance.SaveplayerInfo();

                isresults = false;
                showResults = true;
            }          

        }
        else if (AI_Degree >= fight_Dic[ChopsticksTwo].Feed_degree)//判定AI赢得比赛
        {
            // The rival's limit comes from the fight_Dic entry of its chopstick, not from the AI
            // table. Reaching it gives a chibao loss with the fail amounts.
            m_AudioMgr.StopBattleCurrentMusic();

            if(isresults)
            {
                todoOther = true;
                ConfirmResult();
                GetEatCountDic();
                m_AudioMgr.PlayDynamicAudioByName(MusicType.Burpe);
                goldAddtweenCtrl = GoldAddTweenCtrl.resualtTween;
                levelResultTwo = LevelResultTwo.chibao;
                GlobalData.Instance.PlayerGold += level_gold_fail;
                GlobalData.Instance.Playerintegral += level_int_fail;
                GlobalData.Instance.SaveplayerInfo();
                isresults = false;
                showResults = true;
            }

        }

        //自已的筷子嘬击筷子动画
        if (isLoosenOneChop)
        {       
            // The player's degree bar is enabled only while the release sequence runs. jiaquOne
            // works as a one-shot: chopOne starts on the first frame, and jiaquOne is set back to
            // true when the sequence ends.
            myDegreeBar.enabled = true;
            if (jiaquOne)
            {
                aniOne.Play("chopOne");
                jiaquOne = false;
            }

            // The release lasts the player avatar's pickSpeed, in seconds. Only then is the catch
            // resolved by calling RayCastOnFood on iTems_One, after which the branches below read
            // now_One and now_food_One.
            ChopOne_Loosen_Time += Time.deltaTime;
            if (ChopOne_Loosen_Time > GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].pickSpeed)
            {
                jiaquOne = true;
                ChopOne_Loosen_Time = 0;
                isLoosenOneChop = false;
                Chop_One_T = 0;
                RayCastOnFood(iTems_One);

                if (now_One)
                {               
                    // A catch with food ID 0 returns from Update entirely, so nothing after this
                    // point runs this frame and now_One stays set.
                    if (now_food_One == 0)
                    {
                        return;
                    }
                    // A real catch adds to the food's round and total counts and saves them. IDs
                    // 10023, 10024 and 10026 start the special throw (EatSpOne). 10025 plays its
                    // own sound, shows a gold popup and kinpika, then eats normally. Any other
                    // food plays its eat sound and eats normally.
                    GlobalData.Instance.m_Food_Dic[now_food_One].food_Count++;
                    GlobalData.Instance.m_Food_Dic[now_food_One].food_TotalCount++;
                    GlobalData.Instance.SaveFoodCount();
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_One == 10023 || now_food_One == 10024 || now_food_One == 10026)//食用嗨气吸食物
                    {
                        EatSpOne = true;

                    }
                    else if (now_food_One == 10025)//食用喷火食物
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(10025);
                        //吃到幸运豆后，显示金币奖励
                        var hudText = m_PoolMgr.SpawnGoldPlus("Single");
                        // The popup shows a plus sign followed by the food's money_Create, placed
                        // at iTems_One's world position. Example: money_Create 5 shows +5.
                        hudText.GetComponent<Text>().text = string.Format("+{0}", GlobalData.Instance.m_Food_Dic[now_food_One].money_Create);
                        hudText.transform.localScale = Vector3.one;
                        hudText.transform.position = iTems_One.transform.position;
                        hudText.gameObject.SetActive(true);
                        EatChopOne = true;

                        kinpika.gameObject.SetActive(true);

                    }
                    else
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_One);
                        EatChopOne = true;
                    }                                      
                    // The current angle is kept in oneEular so the eat and throw animations can
                    // restore the chopstick to it, and clearing now_One makes the next catch start
                    // fresh.
                    oneEular = ChopsticksOne.transform.eulerAngles.z;
                    isGetTipChance = false;
                    now_One = false;
                   
                }
                else
                {

                    // A miss gives feedback only when the player's chopstick is not being knocked
                    // back. The ripple is restarted with Stop then Play at a random angle;
                    // Random.Range with int arguments excludes its maximum, so the angle runs from
                    // 0 to 359.
                    if (!isOneBeBack)
                    {
                        bowen1.position = iTems_One.transform.position;
                        bowen1.gameObject.SetActive(true);
                        bowen1.transform.GetComponent<ParticleSystem>().Stop();
                        bowen1.transform.GetComponent<ParticleSystem>().Play();

                        bowen1.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));

                        // With missTip set, a miss clears the combo, spawns the kong marker from
                        // the pool and calls ChopEmpty. After a successful special throw missTip
                        // is false, so misses stay silent until food cooks again or the
                        // changeRival effect ends.
                        if (missTip)
                        {
                            if (combo_One > 0)
                            {
                                combo_One = 0;
                                comboOne.gameObject.SetActive(false);
                            }

                            var miss = m_PoolMgr.SpawnMiss("Single");

                            miss.GetComponent<Image>().sprite = kong;
                            miss.transform.localScale = Vector3.one;
                            miss.transform.position = iTems_One.position;
                            miss.gameObject.SetActive(true);
                            ChopEmpty();
                        }


                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        // The chopstick jumps back to start_point_One and isPush_One is re-armed,
                        // so the next W press records a fresh start point.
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
            myDegreeBar.enabled = false;
        }

        //吃到普通的菜
        if (EatChopOne)
        {
            // The Chew call repeats on every frame while EatChopOne is set, and the chopstick
            // slides down at 130 units per second.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatOneTime += Time.deltaTime;

            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
            //判定筷子在x轴旋转范围何方向

            if (ChopsticksOne.transform.eulerAngles.z >= 0 && ChopsticksOne.transform.eulerAngles.z <= 90)
            {
                ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 160);
            }
            if (ChopsticksOne.transform.eulerAngles.z > 270 && ChopsticksOne.transform.eulerAngles.z <= 360)
            {
                ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 160);
            }

            // Below local y -1000, the eat ends: the chopstick returns to its start point and
            // angle, the held food image is hidden, and the push is re-armed.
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
                eatOneTime = 0;
            }
        }



        //吃到特殊食物后的上下甩动动画
        if (EatSpOne)
        {
            // Clamps a negative angle to 0 before the range checks; eulerAngles values are already
            // 0 to 360.
            if (oneEular < 0)
            {
                oneEular = 0;
            }
            if (!isResetThrow_One)
            {            
                // For a start angle from 0 to 100, the chopstick winds up forward at 300 degrees
                // per second while dropping, holds for 0.1 seconds, then swings back at 320 +
                // oneEular degrees per second while rising. The food is released once the angle
                // falls to half of oneEular + 60, and the throw ends when the angle wraps into 350
                // to 360. Example: oneEular 20 winds to 80, releases at 40 or below, and finishes
                // just past 0.
                if (oneEular >= 0 && oneEular <= 100)
                {
                    if(!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z < oneEular + 60)
                        {

                            ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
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

                    if(isOneThrow)
                    {
                        if(!isActiveThrow_One)
                        {
                            // isActiveThrow_One makes the release a one-shot: the held image is
                            // hidden, its world position is saved as the throw origin, and
                            // isThrowFood_One starts the flying food below.
                            if (ChopsticksOne.transform.eulerAngles.z <= (oneEular + 60) * 0.5f)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget_One = iTems_One.position;
                                isThrowFood_One = true;
                            }

                        }

                        ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * (320 + oneEular));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);

                        if (ChopsticksOne.transform.eulerAngles.z > 350 && ChopsticksOne.transform.eulerAngles.z <= 360)
                        {
                            isResetThrow_One = true;
                        }
                    }
                    

                }
                else if (oneEular >= 260 && oneEular <= 360)
                {
                    // The mirrored case for start angles from 260 to 360: wind back to oneEular -
                    // 60, release at oneEular - 30 or above, swing forward at 320 + (360 -
                    // oneEular) degrees per second, and finish when the angle wraps into 0 to 10.
                    // Example: oneEular 300 winds to 240, releases at 270, and finishes just past
                    // 0.
                    if (!isOneThrow)
                    {
                        if (ChopsticksOne.transform.eulerAngles.z > oneEular - 60)
                        {
                            ChopsticksOne.transform.Rotate(Vector3.back * Time.deltaTime * 300);
                            ChopsticksOne.transform.position -= new Vector3(0, Time.deltaTime * 130, 0);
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

                    if(isOneThrow)
                    {
                        if (!isActiveThrow_One)
                        {                           
                            if (ChopsticksOne.transform.eulerAngles.z >= oneEular - 30)
                            {
                                isActiveThrow_One = true;
                                iTems_One.GetComponent<Image>().enabled = false;
                                throwTarget_One = iTems_One.position;
                                isThrowFood_One = true;
                            }

                        }
                        
                        ChopsticksOne.transform.Rotate(Vector3.forward * Time.deltaTime * (320 + (360 - oneEular)));
                        ChopsticksOne.transform.position += new Vector3(0, Time.deltaTime * 200, 0);

                        if (ChopsticksOne.transform.eulerAngles.z > 0 && ChopsticksOne.transform.eulerAngles.z <= 10)
                        {
                            isResetThrow_One = true;
                        }
                    } 
                }

            }
            else
            {
                // Ending the throw plays the 10023 eat sound, clears every throw flag and timer,
                // and puts the chopstick back at its start point and angle with the push re-armed.
                // isThrowFood_One is left for the flying-food block to clear.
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

        //抛出特殊食物
        if (isThrowFood_One)
        {
            
            if (!isCreateThrowOne)
            {
                // The flying copy is instantiated once under pot from moveFood, showing the eaten
                // food's food_Spr_Eat sprite at native size. After that, it rises at 2000 local
                // units per second and spins at 500 degrees per second.
                isCreateThrowOne = true;
                throwFoodOne = Instantiate(moveFood, pot).transform;
                throwFoodOne.localScale = Vector3.one;
                throwFoodOne.position = throwTarget_One;
                var food = throwFoodOne.Find("MoveFood");
                food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_One].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
                
            }
            if (throwFoodOne != null)
            {
                throwFoodOne.localPosition += new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodOne.Rotate(Vector3.forward * Time.deltaTime * 500);
            }
            if (!isGetSpMiss_One)
            {
                // One roll per throw, from 0 to 99. It hits when below 100 minus missSp of the
                // current level's rival_ID entry. Example: missSp 30 hits on 0 to 69, a 70 percent
                // chance. A hit silences miss feedback, shows a reaction and calls Skill with the
                // food ID; a miss shows deyi.
                isGetSpMiss_One = true;               
                int num = UnityEngine.Random.Range(0, 100);
                SpMissValue_One = num;
                if (num < 100-GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID].missSp)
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

        if(!todoOther)
        {
            if (SpMissValue_One >= 100 - GlobalData.Instance.m_AI_Dic[level_Dic[currentLevel_ID].rival_ID].missSp)
            {

                if (throwFoodOne.localPosition.y >= 1000)
                {
                    SpMissValue_One = 0;
                    Destroy(throwFoodOne.gameObject);
                    isThrowFood_One = false;
                    isCreateThrowOne = false;
                    isGetSpMiss_One = false;
                }

            }
        }

        if( isLoosenTwoChop)
        {
            // The rival's release mirrors the player's, using the level's chopPickSpeed as its
            // duration, and calls Priority when it ends. No food counts are saved on this side,
            // and 10025 shows no gold popup.
            isChopTwoMoving = true;
            m_AudioMgr.StopLoosenTwoCurrentMusic();
            rivalDegreeBar.enabled = true;
            if (jiaquTwo)
            {
                aniTwo.Play("ChopTwo");
                jiaquTwo = false;
            }
            if (ChopTwo_Loosen_Time < level_Dic[currentLevel_ID].chopPickSpeed)
            {               
                ChopTwo_Loosen_Time += Time.deltaTime;
            }
            else
            {
                jiaquTwo = true;
                Priority();
                ChopTwo_Loosen_Time = 0;
                isLoosenTwoChop = false;
               
                if (now_Two)
                {
                    // As on the player's side, food ID 0 returns from Update for this frame.
                    if (now_food_Two == 0)
                    {
                        return;
                    }

                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip1);
                    if (now_food_Two == 10023 || now_food_Two == 10024 || now_food_Two == 10026)
                    {
                       
                        EatSpTwo = true;
                    }
                    else if (now_food_Two == 10025)
                    {
                       
                        EatChopTwo = true;
                    }
                    else
                    {
                        m_AudioMgr.PlayDynamicFoodEatAudioByName(now_food_Two);
                        EatChopTwo = true;
                    }
                    


                    twoEular = ChopsticksTwo.transform.eulerAngles.z;
                    now_Two = false;
                    isGetTipChance = false;
                }
                else
                {
                    // A rival miss gives the ripple and, with missTip set, the combo reset and
                    // kong marker only when its chopstick is not being knocked back. isTwoEmpty is
                    // set either way, starting the cooldown that keeps ChopTwoMove from running.
                    if (!isTwoBeBack)
                    {
                        bowen2.position = iTems_Two.transform.position;
                        bowen2.gameObject.SetActive(true);
                        bowen2.transform.GetComponent<ParticleSystem>().Stop();
                        bowen2.transform.GetComponent<ParticleSystem>().Play();

                        bowen2.transform.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(0, 360));
                        m_AudioMgr.PlayDynamicAudioByName(MusicType.Clip0);
                        if (missTip)
                        {

                            if (combo_Two > 0)
                            {
                                combo_Two = 0;
                                comboTwo.gameObject.SetActive(false);
                            }
                            var miss = m_PoolMgr.SpawnMiss("Single");

                            miss.GetComponent<Image>().sprite = kong;
                            miss.transform.localScale = Vector3.one;
                            miss.transform.position = iTems_Two.position;
                            miss.gameObject.SetActive(true);
                        }

                        Chop_Two_T = 0;
                        AI_Push = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                    }
                    isTwoEmpty = true;
                }

            }
            
        }
        else
        {
            rivalDegreeBar.enabled = false;
        }

        //吃到普通的菜
        if (EatChopTwo)
        {
            // The rival eats upward: its chopstick rises at 130 units per second. Angles 90 to 180
            // turn back at 160 degrees per second and 180 to 270 turn forward at only 80, and the
            // eat ends once local y exceeds 1000.
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Chew);
            eatTwoTime += Time.deltaTime;
            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
            //判定筷子在x轴旋转范围何方向
            if (ChopsticksTwo.transform.eulerAngles.z >= 90 && ChopsticksTwo.transform.eulerAngles.z <= 180)
            {
                ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 160);
            }
            if (ChopsticksTwo.transform.eulerAngles.z > 180 && ChopsticksTwo.transform.eulerAngles.z <= 270)
            {
                ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 80);
            }

            if (ChopsticksTwo.transform.localPosition.y > 1000)
            {
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                iTems_Two.transform.GetComponent<Image>().enabled = false;
                Chop_Two_T = 0;
                AI_Push = false;
                EatChopTwo = false;
                eatTwoTime = 0;
            }
        }

        //吃到特殊食物后的x轴动画
        if (EatSpTwo)
        {
            if (twoEular < 0)
            {
                twoEular = 0;
            }
            if (!isResetThrow_Two)
            {
                // For start angles 90 to 180, the rival's throw winds back to twoEular - 60,
                // releases at twoEular - 30 or above, swings forward at 320 + (360 - twoEular)
                // degrees per second while falling, and finishes in 180 to 190. Example: 150 winds
                // to 90 and releases at 120.
                if (twoEular >= 90 && twoEular <= 180)
                {
                    if(!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z > twoEular - 60)
                        {
                       
                            ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * 300);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
                        }
                        else
                        {
                            if(throwTwoTimer < 0.1f)
                            {
                                throwTwoTimer += Time.deltaTime;
                            }
                            else
                            {
                                isTwoThrow = true;
                            }
                        }
                        
                    }

                    if(isTwoThrow)
                    {
                        if (!isActiveThrow_Two)
                        {                           
                            if (ChopsticksTwo.transform.eulerAngles.z >= twoEular - 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }

                        }
                        ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * (320 + (360 - twoEular)));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200, 0);

                        if (ChopsticksTwo.transform.eulerAngles.z > 180 && ChopsticksTwo.transform.eulerAngles.z <= 190)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                 

                }
                else if (twoEular > 180 && twoEular <= 270)
                {

                    // For start angles above 180 up to 270, it winds forward past twoEular + 60,
                    // releases at twoEular + 30 or below, swings back at 320 + twoEular degrees
                    // per second, and finishes in 170 to 180. Example: 200 winds past 260 and
                    // releases at 230.
                    if (!isTwoThrow)
                    {
                        if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 60)
                        {                         
                            ChopsticksTwo.transform.Rotate(Vector3.forward * Time.deltaTime * 300);
                            ChopsticksTwo.transform.position += new Vector3(0, Time.deltaTime * 130, 0);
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
                        if (!isActiveThrow_Two)
                        {                           
                            if (ChopsticksTwo.transform.eulerAngles.z <= twoEular + 30)
                            {
                                isActiveThrow_Two = true;
                                iTems_Two.GetComponent<Image>().enabled = false;
                                throwTarget_Two = iTems_Two.position;
                                isThrowFood_Two = true;
                            }

                        }
                        ChopsticksTwo.transform.Rotate(Vector3.back * Time.deltaTime * (320 + twoEular));
                        ChopsticksTwo.transform.position -= new Vector3(0, Time.deltaTime * 200, 0);

                        if (ChopsticksTwo.transform.eulerAngles.z > 170 && ChopsticksTwo.transform.eulerAngles.z <= 180)
                        {
                            isResetThrow_Two = true;
                        }
                    }
                  
                }

            }
            else
            {
                // Ending the rival's throw resets its flags and timer, returns the chopstick to
                // its start point and angle, and also clears EatChopTwo and AI_Push.
                m_AudioMgr.PlayDynamicFoodEatAudioByName(10023);
                isActiveThrow_Two = false;
                isResetThrow_Two = false;
                EatSpTwo = false;
                isTwoThrow = false;
                throwTwoTimer = 0;
                ChopsticksTwo.transform.position = start_point_Two;
                ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                Chop_Two_T = 0;
                AI_Push = false;
                EatChopTwo = false;
            }
        }

        //抛出特殊食物
        if (isThrowFood_Two)
        {
            
            if (!isCreateThrowTwo)
            {
                isCreateThrowTwo = true;
                // The rival's flying copy falls instead of rising, at 2000 local units per second.
                throwFoodTwo = Instantiate(moveFood, pot).transform;
                throwFoodTwo.localScale = Vector3.one;
                throwFoodTwo.position = throwTarget_Two;
                var food = throwFoodTwo.Find("MoveFood");
               food.Find("Panel").gameObject.SetActive(false);
                food.GetComponent<Image>().sprite = GlobalData.Instance.m_Food_Dic[now_food_Two].food_Spr_Eat;
                food.GetComponent<Image>().preserveAspect = true;
                food.GetComponent<Image>().SetNativeSize();
            }
            if (throwFoodTwo != null)
            {
                throwFoodTwo.localPosition -= new Vector3(0, Time.deltaTime * 2000, 0);
                throwFoodTwo.Rotate(Vector3.forward * Time.deltaTime * 500);
            }
            if (!isGetSpMiss_Two)
            {
                // The rival's roll uses missSp of the player avatar's entry. Example: missSp 20
                // hits on 0 to 79. Reactions go to the player's side through EmotionMy.
                isGetSpMiss_Two = true;
                int num = UnityEngine.Random.Range(0, 100);
                SpMissValue_Two = num;
                if (num < 100 - GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].missSp)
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
            // A missed rival throw is cleaned up once its copy falls to local y -1000.
            if (SpMissValue_Two >= 100 - GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].missSp)
            {

                if (throwFoodTwo.localPosition.y <= -1000)
                {
                    SpMissValue_Two = 0;
                    Destroy(throwFoodTwo.gameObject);
                    isThrowFood_Two = false;
                    isCreateThrowTwo = false;
                    isGetSpMiss_Two = false;
                }

            }
        }

        //画面空出来之后计时器
        if (isEmpty)
        {
            // After emptyPauseTime has elapsed, ResetChopEmpty is called on every frame while
            // isEmpty stays set; emptyPauseTimer is not reset in this method.
            if (emptyPauseTimer < emptyPauseTime)
            {
                emptyPauseTimer += Time.deltaTime;

            }
            else
            {
                ResetChopEmpty();
            }
        }

        if (isTwoEmpty)
        {
            // A plain cooldown after a rival miss. While it runs, the ChopTwoMove gate below stays
            // closed.
            if (twoEmptyTimer < twoEmptyTime)
            {
                twoEmptyTimer += Time.deltaTime;
            }
            else
            {
                isTwoEmpty = false;
                twoEmptyTimer = 0;
            }
        }





        //特殊食物 嗨气-混乱
        switch (spMgr)
        {
            // All special-food effects share one spMgr state, so starting a new effect replaces
            // one in progress. havoc only waits havocTime seconds, then calls ResetChopSingle.
            case SpMgr.havoc:
                if (havocTimer < havocTime)
                {
                    havocTimer += Time.deltaTime;
                }
                else
                {
                    havocTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitMy:
                // Vomit drains the target's degree by food 10023's Feed_degree per second and
                // redraws the bar. The check comes before the subtraction, so the last frame can
                // leave the degree slightly below 0. Example: Feed_degree 10 over a vomitTime of 3
                // removes up to 30.
                if (vomitTimer < vomitTime)
                {
                     vomitTimer += Time.deltaTime;
                    if(player_Degree>0)
                    {
                        player_Degree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(myDegreeBar, player_Degree);
                    }

                }
                else
                {
                    vomitTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.vomitRival:
                if (vomitTimer < vomitTime)
                {
                    vomitTimer += Time.deltaTime;
                    if (AI_Degree > 0)
                    {
                        AI_Degree -= GlobalData.Instance.m_Food_Dic[10023].Feed_degree * Time.deltaTime;
                        DegreeBarCtrl(rivalDegreeBar, AI_Degree);
                    }
                }
                else
                {
                    vomitTimer = 0;
                    ResetChopSingle();
                    spMgr = SpMgr.idle;
                }
                break;
            case SpMgr.idle:
                break;
            case SpMgr.changeMy:
                // The swap effect fills its ring from 0 to 1 and shows the whole seconds left as
                // the difference of the truncated values. Example: changeTime 5 with changeTimer
                // 1.3 shows 4.
                if (changeTimer < changeTime)
                {
                    changeTimer += Time.deltaTime;
                    switchMy.fillAmount = changeTimer / changeTime;
                    switchMyNum.text = ((int)changeTime - (int)changeTimer).ToString();
                }
                else
                {
                    changeTimer = 0;
                    spMgr = SpMgr.idle;
                    ResetChopSingle();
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
                    // Ending the rival-side swap does not call ResetChopSingle. Instead it
                    // re-enables miss feedback, allows a new player throw roll, hides
                    // switchMainRival, and recomputes missBaseValue as 100 minus the level's miss
                    // (miss 20 gives 80), which print writes to the console.
                    changeTimer = 0;
                    missTip = true;
                    isGetSpMiss_One = false;
                    switchMainRival.gameObject.SetActive(false);
                    missBaseValue = 100-level_Dic[currentLevel_ID].miss;
                    print("missBaseValue=="+ missBaseValue);
                    spMgr = SpMgr.idle;
                }
                break;
            default:
                break;
        }


        //我倒回去 筷子重置
        switch (oneBack)
        {
            // backStart holds the rival's chopstick in its release sequence on every frame, plays
            // the fire particle once (isPlayPart), and after backTime plays Hit with the deseMy
            // reaction. backing hands over to TwoBeBack by setting TwoBeatk and isTwoBeBack, and
            // backOver re-arms isPlayPart.
            case OneBack.backStart:
                Chop_Two_T = 0;
                isLoosenTwoChop = true;
                ChopTwo_Loosen_Time = 0;
                AI_Push = false;
                if (!isPlayPart)
                {
                    fire.gameObject.SetActive(true);
                    fire.transform.GetComponent<ParticleSystem>().Stop();
                    fire.transform.GetComponent<ParticleSystem>().Play();
                    isPlayPart = true;
                }
                // backTimer and isPlayPart are shared with the twoBack machine, so both sequences
                // running at once would advance the same timer and share one particle start.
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
            case OneBack.backing:
                isTwoBeBack = true;
                OneBeatk = false;
                TwoBeatk = true;
                oneBack = OneBack.backOver;
                break;
            case OneBack.backOver:
                isPlayPart = false;
                oneBack = OneBack.normal;
                break;
            case OneBack.normal:
                break;
            default:
                break;
        }

        //你倒回去 筷子重置
        switch (twoBack)
        {
            // twoBack mirrors oneBack for the player's chopstick. After backTime the dese reaction
            // plays, backing sets OneBeatk so that OneBeBack runs, and backOver restores the
            // player's push flags and starts the player's release sequence.
            case TwoBack.backStart:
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
            case TwoBack.backing:
                isOneBeBack = true;
                OneBeatk = true;
                TwoBeatk = false;
                twoBack = TwoBack.backOver;
                break;
            case TwoBack.backOver:
                isPush_One = true;
                isWPressed = false;
                pressS = false;
                pressW = false;
                isLoosenOneChop = true;
                Chop_One_T = 0;                
                isPlayPart = false;
                twoBack = TwoBack.normal;
                break;
            case TwoBack.normal:
                break;
            default:
                break;
        }

        //AI进入FIGHT状态
        if (fight)
        {
            // During a fight, the key hint is hidden and the two start points are captured once
            // (fight_init). Fight_Ani then runs on every frame for Fight_Time seconds.
            wasd.gameObject.SetActive(false);
            if (!fight_init)
            {
                fight_pos_One = start_point_One;
                fight_pos_Two = start_point_Two;
                fight_push = true;
                Chop_Two_T = 0;
                fight_init = true;
            }

            Fight_Ani();
            chopsticks_Fight_Time += Time.deltaTime;
            if (chopsticks_Fight_Time > Fight_Time)
            {

                // fightMgr.sco_value is compared with 0.5. Above it, the rival's chopstick goes
                // back to its start and OneBeatk is set. Below it, the player's chopstick goes
                // back and TwoBeatk is set. At exactly 0.5, both chopsticks are reset and no
                // knock-back flag is set.
                if (fightMgr.sco_value > 0.5f)
                {
                    m_AudioMgr.PlayDynamicAudioByName(MusicType.Hit);
                    Emotion(dese);
                    EmotionMy(kuqiMy);
                    todoOther = false;
                    OneBeatk = true;
                    TwoBeatk = false;
                    ChopsticksTwo.transform.position = start_point_Two;
                    ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);

                }
                else if (fightMgr.sco_value == 0.5f)
                {
                    todoOther = false;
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
                    todoOther = false;
                    OneBeatk = false;
                    TwoBeatk = true;
                    ChopsticksOne.transform.position = start_point_One;
                    ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                }
                wasd.gameObject.SetActive(true);
                // Whatever the outcome, both push amounts, the hit flags, the fire effect and the
                // fight overlay are cleared. sco_value returns to 0.5 so the next fight starts
                // even, the four chopstick halves go back to x -50 and +50 at y 5, and the
                // player's push is re-armed.
                Chop_One_T = 0;
                Chop_Two_T = 0;
                fightMgr.sco_value = 0.5f;
                chopsticks_Fight_Time = 0;
                fight = false;
                isGetHit = false;
                isHit = false;
                fire.gameObject.SetActive(false);
                fight_Trans.gameObject.SetActive(false);
                AI_Push = false;
                chopOne_One.localPosition = new Vector3(-50f, 5, 0); //筷子一
                chopOne_Two.localPosition = new Vector3(50f, 5, 0);
                chopTwo_One.localPosition = new Vector3(-50f, 5, 0); //筷子二
                chopTwo_Two.localPosition = new Vector3(50f, 5, 0);
                todoOther = false;
                isPush_One = true;
                isWPressed = false;
                isPressWRelease = false;
                pressS = false;
                pressW = false;
               
            }
        }







        // OneBeBack and TwoBeBack run on every frame while their flags are set; the fight outcome
        // and the back sequences above set those flags.
        if (OneBeatk)
        {
            OneBeBack();
        }




        if (TwoBeatk)
        {
            TwoBeBack();
        }


        // ChopTwoMove runs only when the rival is idle: no miss cooldown, busy phase or shown
        // result, no release, eat, fight, knock-back or special-food state, and at least one
        // edible food.
        if (!isTwoEmpty)
        {
            if (!todoOther&&!showResults)
            {
                if (!isLoosenTwoChop)
                {
                    if (!EatChopTwo)
                    {
                        if (!fight)
                        {
                            if (!TwoBeatk)
                            {
                                if (!isRivalEatsp)
                                {
                                    if(!EatSpTwo)
                                    {
                                        if (currentFood.Count != 0)
                                        {
                                            ChopTwoMove();

                                        }
                                    }                                   
                                }
                                    
                            }


                        }
                    }
                }
            }
        }



        // FoodMove keeps running on every frame once any pipeline has cooked food; isFoodMove is
        // not cleared in this method.
        if (isFoodMove)
        {
            FoodMove();
        }

        // Player control is blocked during busy phases, eating, knock-back and special throws. A
        // and D are read only while the chopstick is fully retracted (Chop_One_T at or below 0)
        // and S and W are not held.
        if (!todoOther)
        {           
            if (!EatChopOne)
            {
                if (!OneBeatk)
                {
                    if (!EatSpOne)
                    {
                        if (Chop_One_T <= 0 && !pressS && !pressW)
                        {
                        //A键-选择锅内食物
                        if (isAPressed)
                            {
                                pressD = false;
                                pressA = true;
                                if (Chop_One_T != 0)
                                {
                                    Chop_One_T = 0;
                                }
                                // A rotates the chopstick around the pot centre by the avatar's
                                // moveSpeed in degrees per frame, with no deltaTime, so the sweep
                                // speed depends on frame rate. The rotation is applied only while
                                // the chopstick is below the pot centre.
                                One_angleMove = -GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].moveSpeed;
                                if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                                {
                                    ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, One_angleMove);
                                    // If a step carries the chopstick above the centre, it snaps
                                    // to the pot side at Pot_Width * 30 / 40 from the centre, just
                                    // below it, at angle 90 on the right or -90 on the left.
                                    // Example: Pot_Width 400 puts it 300 units out.
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x > pot.transform.position.x)
                                    {
                                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);

                                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                                    }
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x < pot.transform.position.x)
                                    {
                                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);

                                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                                    }



                                }
                            }
                            if (isAPressedUp)
                            {
                                // Releasing A clears pressA, so W can be read again, and shows the
                                // fuzhuxian guide while singleCount is 3 or less.
                                pressA = false;
                                isAPressedUp = false;
                                if (GlobalData.Instance.singleCount <= 3)
                                {
                                    fuzhuxian.gameObject.SetActive(true);
                                }

                            }
                            //D键-选择锅内食物
                            if (isDPressed)
                            {

                                pressA = false;
                                pressD = true;
                                if (Chop_One_T != 0)
                                {
                                    Chop_One_T = 0;
                                }
                                // D makes the same sweep in the opposite direction with a positive
                                // moveSpeed, and snaps to the pot sides the same way.
                                One_angleMove = GlobalData.Instance.m_AI_Dic[GlobalData.Instance.curUsingAvatar].moveSpeed;
                                if (ChopsticksOne.transform.position.y < pot.transform.position.y)
                                {
                                    ChopsticksOne.transform.RotateAround(new Vector3(pot.transform.position.x, pot.transform.position.y, 0), Vector3.forward, One_angleMove);
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x > pot.transform.position.x)
                                    {
                                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x + Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);
                                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 90);
                                    }
                                    if (ChopsticksOne.transform.position.y > pot.transform.position.y && ChopsticksOne.transform.position.x < pot.transform.position.x)
                                    {
                                        ChopsticksOne.transform.localPosition = new Vector3(pot.transform.localPosition.x - Pot_Width * 30 / 40, pot.transform.localPosition.y - 0.01f, 0);

                                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, -90);
                                    }
                                }

                            }
                            if (isDPressedUp)
                            {
                                pressD = false;
                                isDPressedUp = false;

                                if (GlobalData.Instance.singleCount <= 3)
                                {
                                    fuzhuxian.gameObject.SetActive(true);
                                }

                            }
                        }

                        //W键-姿势为垂直
                        if (!pressA && !pressD)
                        {
                            // W pushes the chopstick toward the pot centre only while neither A
                            // nor D is held. Switching to a push restores the player's loosen
                            // sound once, tracked by isChopOneMoving.
                            if (isWPressed)
                            {
                                if(isChopOneMoving)
                                {
                                    m_AudioMgr.RevertLoosenOneCurrentMusic();
                                    isChopOneMoving = false;
                                }
                                                                
                                pressW = true;
                                isResetOne = false;
                                // On the first frame of a push (isPush_One set, Chop_One_T at 0),
                                // the current position and angle are stored as the point to return
                                // to after a miss, eat or throw.
                                if (Chop_One_T <= 0)
                                {
                                    if (isPush_One)
                                    {
                                        EatChopOne = false;
                                        start_point_One = ChopsticksOne.transform.position;
                                        oneEular = ChopsticksOne.transform.eulerAngles.z;

                                        isPush_One = false;
                                    }
                                }

                                // The push amount grows by 0.02 per frame, not per second, so a
                                // full push takes about 50 frames, roughly 0.8 seconds at 60 fps.
                                // Lerp clamps the amount to the range 0 to 1, so the end point
                                // stays at the pot centre, and RayCastOnChopsticks is called on
                                // each frame of the push.
                                if (Chop_One_T < 1)
                                {
                                    Chop_One_T += 0.02f;
                                }
                                isPressWRelease = true;
                          
                                ChopsticksOne.transform.position = Vector3.Lerp(start_point_One, pot.transform.position, Chop_One_T);
                                RayCastOnChopsticks(iTems_One);
                               
                            }
                        }
                    }
                }
            }
        }
        
        if (!fight)
        {
            // Reaching exactly 90 or 270 degrees, which the A/D snapping produces (-90 reads back
            // as 270), shows stopOne and fades it from 1 to 0 at 2 per second, which takes 0.5
            // seconds. It then hides and latches isOneReachLimit, so the marker shows once per
            // visit; leaving that angle resets it.
            if (ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksOne.transform.eulerAngles == new Vector3(0, 0, 270))
            {
                if (!isOneReachLimit)
                {
                    stopOne.gameObject.SetActive(true);
                    if (alpha_StopOne > 0)
                    {
                        alpha_StopOne = Mathf.MoveTowards(alpha_StopOne, 0, Time.deltaTime * 2);
                        stopOne.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha_StopOne);
                    }

                    if (stopOne.GetComponent<Image>().color == new Color(1f, 1f, 1f, 0))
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


            // The same limit marker for the rival's chopstick, except that the hide happens one
            // frame after alpha reaches 0, through the else branch.
            if (ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 90) || ChopsticksTwo.transform.eulerAngles == new Vector3(0, 0, 270))
            {
           
                if (!isTwoReachLimit)
                {
                    stopTwo.gameObject.SetActive(true);
                    if (alpha_StopTwo > 0)
                    {
                        alpha_StopTwo = Mathf.MoveTowards(alpha_StopTwo, 0, Time.deltaTime * 2);
                        stopTwo.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha_StopTwo);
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
                alpha_StopTwo = 1;
            }
        }



        //如果筷子回到中心回到向下姿势
        if (ChopsticksOne.transform.localPosition == Vector3.zero && !EatChopOne&&!EatSpOne)
        {
            // While the player's chopstick sits exactly at its local origin and is not eating,
            // resetOne is set. Once resetOneTimer exceeds 1, the push is cancelled and the
            // chopstick is returned to its start point and angle. resetOneTimer is not advanced in
            // this method; it is only cleared while the chopstick is elsewhere.
            resetOne = ResetOne.reset;
            if (resetOneTimer > 1)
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
            resetOneTimer = 0;
        }


        // Keeps both chopsticks on the local z = 0 plane after all the moves made above.
        if (ChopsticksOne.transform.localPosition.z < 0 || ChopsticksOne.transform.localPosition.z > 0)
        {
            ChopsticksOne.transform.localPosition = new Vector3(ChopsticksOne.transform.localPosition.x, ChopsticksOne.transform.localPosition.y, 0);
        }
        if (ChopsticksTwo.transform.localPosition.z < 0 || ChopsticksTwo.transform.localPosition.z > 0)
        {
            ChopsticksTwo.transform.localPosition = new Vector3(ChopsticksTwo.transform.localPosition.x, ChopsticksTwo.transform.localPosition.y, 0);
        }
        if (currentFood.Count <= 1)
        {

            // With at most one edible food left, cur_food is cleared while some food is being
            // carried and the rival neither holds nor is eating food.
            if (moveFood_Trans != null)
            {
                if (!now_Two)
                {
                    if (!EatChopTwo)
                    {
                        cur_food = null;
                        
                        
                    }
                }             
            }

            // When nothing is being carried, cur_food targets the only remaining edible food,
            // which is the first entry of currentFood.
            if (moveFood_Trans == null)
            {
                if (currentFood.Count > 0)
                {
                    cur_food = currentFood.ElementAt(0).Key;
                     
                }
            }      

        }

      


    }
    
}
