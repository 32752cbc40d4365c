/*
 * Handles round-level input and state for a two-player chopstick match. Each side's touch buttons
 * are wired through EventTriggerListener to OnButtonDown and OnButtonUp, which turn presses into
 * flags for the rest of the class. Skill applies a thrown item to the opposing side: it snaps that
 * side's chopstick back, disables or swaps that side's buttons and sets a timer. ResetChop undoes
 * this for one side at a time. ResetWhenBackToMain and ResetWhenPauseContinue return the shared
 * flags, transforms, listeners and audio to a starting state. The rival-picking methods cycle
 * random AI names and avatars through InvokeRepeating.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// Shared press handler for all six buttons; each check compares the pressed object with the
    /// current button field, so swapping a field in Skill changes which flag a button sets.
    /// Sideways presses and the W/Up press block each other: A or D is ignored while pressW is set,
    /// and W is ignored while pressA or pressD is set.
    /// </summary>
    private void OnButtonDown(GameObject go)
    {
        if (go == btnA.gameObject && !pressW)
        {
            isAPressed = true;
        }
        // Player two uses its own hold flags, pressUp, pressLeft and pressRight, in place of
        // pressW, pressA and pressD.
        if (go == btnA_2P.gameObject && !pressUp)
        {
            isAPressed_2P = true;
        }
        if (go == btnD.gameObject && !pressW)
        {
            isDPressed = true;
        }
        if (go == btnD_2P.gameObject && !pressUp)
        {
            isDPressed_2P = true;
        }
        if (go == btnW.gameObject && !pressA && !pressD)
        {
            isWPressed = true;
        }
        if (go == btnW_2P.gameObject && !pressLeft && !pressRight)
        {
            isWPressed_2P = true;
        }
    }

    /// <summary>
    /// Release handler. A and D releases clear the held flag and set a one-shot "Up" flag, which
    /// this method never clears. W/Up releases drive the chopstick's move-back logic instead.
    /// </summary>
    private void OnButtonUp(GameObject go)
    {
        if (go == btnA.gameObject)
        {
            isAPressed = false;
            // The release flag stays set until some other code consumes it.
            isAPressedUp = true;
        }
        if (go == btnA_2P.gameObject)
        {
            isAPressed_2P = false;
            isAPressedUp_2P = true;
        }
        if (go == btnD.gameObject)
        {
            isDPressed = false;
            isDPressedUp = true;
        }
        if (go == btnD_2P.gameObject)
        {
            isDPressed_2P = false;
            isDPressedUp_2P = true;
        }
        // A W release while A or D is still held is dropped entirely, which mirrors the guard in
        // OnButtonDown.
        if (go == btnW.gameObject && !pressA && !pressD)
        {
            if (!todoOther)
            {
                isChopOneMoving = true;
                m_AudioMgr.StopLoosenOneCurrentMusic();
                isWPressed = false;
                pressW = false;
                // isPressWRelease is consumed once here. Either the chopstick was marked for
                // reset, so its progress Chop_One_T drops to 0 and it is pushed, or it is told to
                // loosen. Both paths restart the loosen timer.
                if (isPressWRelease)
                {
                    isPressWRelease = false;
                    if (isResetOne)
                    {
                        isLoosenOneChop = false;
                        Chop_One_T = 0f;
                        if (Chop_One_T == 0)
                        {
                            isPush_One = true;
                        }
                        isResetOne = false;
                    }
                    else
                    {
                        isLoosenOneChop = true;
                    }
                    ChopOne_Loosen_Time = 0f;
                }
            }
            else
            {
                isWPressed = false;
                pressW = false;
                isLoosenOneChop = false;
            }
        }
        // Mirror of the W release above for player two, using the Up flags and the ChopTwo fields.
        if (go == btnW_2P.gameObject && !pressLeft && !pressRight)
        {
            if (!todoOther)
            {
                isChopTwoMoving = true;
                m_AudioMgr.StopLoosenTwoCurrentMusic();
                isWPressed_2P = false;
                pressUp = false;
                if (isPressUpRelease)
                {
                    isPressUpRelease = false;
                    if (isResetTwo)
                    {
                        isLoosenTwoChop = false;
                        Chop_Two_T = 0f;
                        if (Chop_Two_T == 0)
                        {
                            isPush_Two =true;
                        }
                        isResetTwo = false;
                    }
                    else
                    {
                        isLoosenTwoChop = true;
                    }
                    ChopTwo_Loosen_Time = 0f;
                }
            }
            else
            {
                isWPressed_2P = false;
                pressUp = false;
                isLoosenTwoChop = false;
            }
        }
    }

    /**
     *  开启新回合
     *  1 . 筷子恢复原样并停止移动
     *  2 . 赋值后则 直接等待 进行倒计时
     * */
    public void ResetWhenBackToMain()
    {
        // Clears the per-round eat, beat and hit flags so that no result carries into the next
        // round.
        OneBeatk = false;
        TwoBeatk = false;
        EatChopOne = false;
        EatChopTwo = false;
        EatSpOne = false;
        EatSpTwo = false;

        fight = false;
        isGetHit = false;
        isHit = false;

        isPressUpRelease = false;
        isPressWRelease = false;

        isAPressed = false;
        isAPressedUp = false;
        isAPressed_2P = false;
        isAPressedUp_2P = false;
        isDPressed = false;
        isDPressedUp = false;
        isDPressed_2P = false;
        isDPressedUp_2P = false;
        isWPressed = false;
        isWPressed_2P = false;
        // The countdown flags are set to true, not false, so that each countdown stage is armed
        // again for the new round.
        isCountDown_Three = true;
        isCountDown_Two = true;
        isCountDown_One = true;
        isCountDown_Zero = true;
        isGetTipChance = false;
        //对筷子位置角度进行处理
        ChopsticksOne.transform.position = One_origin;
        // Player two's chopstick starts at its origin rotated 180 degrees about Z, so the two
        // sides face each other.
        ChopsticksTwo.transform.position = Two_origin;
        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, 0);
        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, 180f);
        //对结算界面进行处理
        LevelResultTransOne.gameObject.SetActive(false);
        LevelResultTransTwo.gameObject.SetActive(false);
        
        // Plain assignment with = replaces any delegate already on the listener. The buttons
        // therefore end with exactly one handler each, even if Skill had removed them or this
        // method runs again.
        EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;
        // Full white restores the normal look after Skill greyed the buttons to 0.5.
        btnA_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnD_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnW_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        
        EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnD.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnW.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        EatSpOne = false;
        // Clears both sides' throw timers, throw flags and thrown-food references so that no item
        // state survives into the next round.
        throwOneTimer = 0;
        isOneThrow = false;
        isThrowFood_One = false;
        isCreateThrowOne = false;
        isGetSpMiss = false;
        throwFoodOne = null;
        
        isActiveThrow_One = false;
        isResetThrow_One = false;

        isActiveThrow_Two = false;
        isResetThrow_Two = false;

        EatSpTwo = false;
        isTwoThrow = false;
        throwTwoTimer = 0;
        isThrowFood_Two = false;
        isCreateThrowTwo = false;
        isMyEatsp = false;
        isGetSpMiss_Two = false;
        throwFoodTwo = null;

        /*
         重置游戏时 : 将AudioSource 游戏当中的音效停止 , 否则会继续进行在下一轮开启播放
         */
        for (int x = 0; x < m_AudioMgr.m_ConstSourceMap.Count; x++)
        {
            // Every constant audio source except the Click entry is stopped if it is playing.
            // ElementAt walks the map by index, so the loop visits each entry once for the Count
            // taken at each step.
            if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Key != MusicType.Click)
            {
                if (m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.isPlaying)
                {
                    m_AudioMgr.m_ConstSourceMap.ElementAt(x).Value.Stop();
                }
            }
        }
        isOneThrow = false;
        isThrowFood_One = false;
        isCreateThrowOne = false;
        isGetSpMiss = false;
        throwOneTimer = 0;
        throwFoodOne = null;
        
    }

    /*
     如果全部回收的话 , 则方法必须保证为 public 的访问权限 !!!
     */
    public void DoubleDespawnAll()
    {
        // Passes straight through to the pool manager to despawn every pooled object.
        m_PoolMgr.DespawnAll();
    }

    /*
     如果是回收单个的话 , 则方法必须保证为 public 的访问权限 !!!
     */
    public void DoubleDespawn(Transform temp)
    {
        // Passes straight through to the pool manager to despawn one pooled transform.
        m_PoolMgr.Despawn(temp);
    }

    /// <summary>
    /// Called when play resumes after a pause. Only a side whose chopstick progress is above 0 is
    /// touched; a side at exactly 0 keeps its state.
    /// </summary>
    public void ResetWhenPauseContinue()
    {
        // A chopstick that was mid-action is forced into the loosen state with its timer
        // restarted. Its W/S hold flags are cleared so that no stale press from before the pause
        // drives it.
        if (Chop_One_T > 0)
        {
            isLoosenOneChop = true;
            ChopOne_Loosen_Time = 0f;
            isPush_One = true;
            jiaquOne = true;
            isWPressed = false;
            pressS = false;
            pressW = false;
        }
        if (Chop_Two_T > 0)
        {
            isLoosenTwoChop = true;
            ChopTwo_Loosen_Time = 0f;
            isPush_Two = true;
            jiaquTwo = true;
            isWPressed_2P = false;
            pressDown = false;
            pressUp = false;
        }
    }
    
    /*
     道具选择
     */
    private void Skill(int ID)
    {
        // Applies the item with the given ID. isThrowFood_One is checked first, so when both throw
        // flags are set, only the one-side branch runs in a call. Any ID other than 10023, 10024
        // or 10026 does nothing.
        switch (ID)
        {
            case 10023: //하이점소 - 뿌리기 
                if (isThrowFood_One)
                {
                    // If the target side is in its empty state, that state is reset first, before
                    // the item takes over the chopstick.
                    if(isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    // Starts the item timer at 3 and shows the heiRival overlay. isRivalEatsp
                    // marks that the rival side is under an item until ResetChop clears it.
                    vomitTime = 3f;
                    isRivalEatsp = true; 
                    isThrowFood_One = false;
                    // The thrown food object is destroyed here, so throwFoodOne must not be null
                    // whenever isThrowFood_One is true.
                    Destroy(throwFoodOne.gameObject);
                    heiRival.gameObject.SetActive(true);
                    // The chopstick snaps back to its start point only when now_Two and EatSpTwo
                    // are both false. Otherwise it keeps its current position, but the buttons are
                    // still disabled below.
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                    }
                    spMgr = SpMgr.vomitRival;
                    //卡住Two禁止使用（玩家搞的道具）
                    EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
                    btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                else if (isThrowFood_Two)
                {
                    // Mirror branch: player two threw the item, so player one's side is reset,
                    // blocked and shown the heiMy overlay.
                    if(isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    vomitTime = 3f;
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    Destroy(throwFoodTwo.gameObject);
                    heiMy.gameObject.SetActive(true);
                    // Unlike the rival branch, this branch also sets isLoosenOneChop when it snaps
                    // player one back.
                    if (!now_One && !EatSpOne)
                    {
                        Chop_One_T = 0;
                        pressA = false;
                        pressD = false;
                        pressW = false;
                        isWPressed = false;
                        isAPressed = false;
                        isDPressed = false;
                        isResetOne = true;
                        isLoosenOneChop = true;
                        jiaquOne = false;
                        ChopsticksOne.transform.position = start_point_One;
                        ChopsticksOne.transform.eulerAngles = new Vector3(0, 0, oneEular);
                    }
                    spMgr = SpMgr.vomitMy;
                    //卡住One禁止使用（玩家搞的道具）
                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                break;
            // Same flow as 10023, except it sets havocTime instead of vomitTime and shows no
            // overlay object. Both directions set spMgr to the same havoc value.
            case 10024:  //하이부수기 - 뒤집기 
                if (isThrowFood_One)
                {
                    if(isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    havocTime = 3f;
                    Destroy(throwFoodOne.gameObject);
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                    }
                    spMgr = SpMgr.havoc;
                    //卡住Two禁止使用（玩家搞的道具）
                    EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
                    btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                else if (isThrowFood_Two)
                {
                    if(isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    havocTime = 3f;
                    Destroy(throwFoodTwo.gameObject);
                    // 如果在吃食物时 , 食用了 하이부수기道具 , 且吃了道具使用了筷子 , 则会产生无法控制自己筷子的可能性 ,因此 , 应该在吃食物时 , 不允许吃道具
                    if (!now_One && !EatSpOne)
                    {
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
                    }
                    spMgr = SpMgr.havoc;
                    //卡住One禁止使用（玩家搞的道具）
                    EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
                    EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
                    EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
                    btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                    btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
                }
                break;
                
            // The swap item keeps the listeners attached but swaps which child each button field
            // points to. For example, touching the child "ButtonA" then matches btnD_2P in
            // OnButtonDown and sets isDPressed_2P. The timer starts at 5, and isChange tells
            // ResetChop to swap back instead of reattaching.
            case 10026: //🔁🥢  🔁🤛 , 操作转换
                if (isThrowFood_One)
                {
                    if(isTwoEmpty)
                    {
                        ResetChopEmptyTwo();
                    }
                    isChange = true;
                    isRivalEatsp = true;
                    isThrowFood_One = false;
                    changeTime = 5;
                    Destroy(throwFoodOne.gameObject);
                    switchMainRival.gameObject.SetActive(true);
                    if (!now_Two && !EatSpTwo)
                    {
                        Chop_Two_T = 0;
                        pressUp = false;
                        pressLeft = false;
                        pressRight = false;
                        isAPressed_2P = false;
                        isDPressed_2P = false;
                        isWPressed_2P = false;
                        isResetTwo = true;
                        jiaquTwo = false;
                        ChopsticksTwo.transform.position = start_point_Two;
                        ChopsticksTwo.transform.eulerAngles = new Vector3(0, 0, twoEular);
                    }
                    spMgr = SpMgr.changeRival;
                    // Both field assignments must happen together. Swapping only one would point
                    // both fields at the same child and lose the other direction.
                    btnD_2P = wasd_2P.Find("ButtonA").GetComponent<Button>();
                    btnA_2P = wasd_2P.Find("ButtonD").GetComponent<Button>();
                }
                else if (isThrowFood_Two)
                {
                    if(isOneEmpty)
                    {
                        ResetChopEmptyOne();
                    }
                    isChange = true;
                    isMyEatsp = true;
                    isThrowFood_Two = false;
                    changeTime = 5;
                    Destroy(throwFoodTwo.gameObject);
                    switchMainMy.gameObject.SetActive(true);
                    if (!now_One && !EatSpOne)
                    {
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
                    }
                    spMgr = SpMgr.changeMy;
                    // The same swap on player one's buttons.
                    btnA = wasd.Find("ButtonD").GetComponent<Button>();
                    btnD = wasd.Find("ButtonA").GetComponent<Button>();
                }
                break;
        }
    }

    /*
        重置筷子穿透状态 , 并且达到正常的筷子状态
        */
    public void ResetChop()
    {
        /* 召回以后需要进行重置对应的道具状态 */
        if (isRivalEatsp)
        {
            // The item progress and pickup flags are cleared, and the rival's chopstick is handed
            // back with its progress at 0, no loosening and jiaquTwo set.
            missTip = true;
            isRivalEatsp = false;
            isThrowFood_One = false;
            Chop_Two_T = 0;
            pressUp = false;
            isCreateThrowOne = false;
            isGetSpMiss = false;
            jiaquTwo = true;
            ChopTwo_Loosen_Time=0;
            isLoosenTwoChop = false;
            // Every rival overlay is hidden regardless of which item was used, so the same reset
            // works for all three items.
            lvRival.gameObject.SetActive(false);
            heiRival.gameObject.SetActive(false);
            //筷子中心转移道具(切换主客)
            switchMainRival.gameObject.SetActive(false);
            // For the blocking items the handlers were removed, so they are reassigned here with
            // =. After a swap the handlers were never removed, so only the original button mapping
            // and the sideways press flags are restored.
            if(!isChange)
            {
                EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown; 
                EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;
                btnA_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                btnD_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                btnW_2P.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                isChange = false;
                pressLeft = false;
                pressRight = false;
                isAPressed_2P = false;
                isDPressed_2P = false;
                // This restores the original mapping reversed in Skill: btnA_2P points back to
                // "ButtonA" and btnD_2P to "ButtonD".
                btnA_2P = wasd_2P.Find("ButtonA").GetComponent<Button>();
                btnD_2P = wasd_2P.Find("ButtonD").GetComponent<Button>();
            }
        } else if (isMyEatsp)
        {
            // Mirror reset for player one's side after an item thrown by player two.
            missTip = true;
            isMyEatsp = false;
            isGetSpMiss_Two = false;
            ChopOne_Loosen_Time = 0f;
            Chop_One_T = 0;
            pressW = false;
            lvMy.gameObject.SetActive(false);
            heiMy.gameObject.SetActive(false);
            //筷子中心转移道具(切换主客)
            switchMainMy.gameObject.SetActive(false);
            jiaquOne = true; 
            isLoosenOneChop = false;
            isCreateThrowTwo = false;
            if(!isChange)
            {
                EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
                EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
                EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
                btnA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                btnD.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                btnW.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                isChange = false;
                pressA = false;
                pressD = false;
                isAPressed = false;
                isDPressed = false;
                btnD = wasd.Find("ButtonD").GetComponent<Button>();
                btnA = wasd.Find("ButtonA").GetComponent<Button>();
            }
        }
    }

    /// <summary>
    /// Takes an emotion icon from the pool and shows it at a fixed local position in the upper-left
    /// area. The scale is reset to one so that each spawn starts at unit size.
    /// </summary>
    private void Emotion(Sprite emotion)
    {
        Transform tempEmotion = m_PoolMgr.SpawnEmotion("Game");
        tempEmotion.localPosition = new Vector3(-475f, 413f, 0f);
        tempEmotion.localScale = Vector3.one;
        tempEmotion.GetComponent<Image>().sprite = emotion;
        tempEmotion.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same as Emotion but uses the player's pool entry and a lower-right position, (328, -413).
    /// </summary>
    private void EmotionMy(Sprite emotion)
    {
        Transform tempEmotion = m_PoolMgr.SpawnEmotionMy("Game");
        tempEmotion.localPosition = new Vector3(328f, -413f, 0f);
        tempEmotion.localScale = Vector3.one;
        tempEmotion.GetComponent<Image>().sprite = emotion;
        tempEmotion.gameObject.SetActive(true);
    }

    /// <summary>
    /// UnityEngine's integer Random.Range excludes its upper bound. With 10 AI entries, keys 5000
    /// to 5009 are drawn, so the dictionary is expected to hold contiguous keys starting at 5000.
    /// The name and avatar come from two separate draws.
    /// </summary>
    private void SelectBlueRival()
    {
        blueName.text = GlobalData.Instance.m_AI_Dic[Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].name_CN;
        blueAvatar.sprite = GlobalData.Instance.m_AI_Dic[Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
        blueAvatar.preserveAspect = true;
    }
    
    private void SelectRedRival()
    {
        redName.text = GlobalData.Instance.m_AI_Dic[Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].name_CN;
        redAvatar.sprite = GlobalData.Instance.m_AI_Dic[Random.Range(5000, GlobalData.Instance.m_AI_Dic.Count + 5000)].fightSpr.icon;
        redAvatar.preserveAspect = true;
    }

    /// <summary>
    /// Sets isBlueSelect and starts calling SelectBlueRival at once and then every 0.05 seconds,
    /// about 20 times per second. The repetition continues until something cancels the invoke.
    /// </summary>
    public void StartBlueRivalInvoke()
    {
        isBlueSelect = true;
        // InvokeRepeating finds the method by its string name, so renaming SelectBlueRival without
        // updating this string silently stops the cycling.
        InvokeRepeating("SelectBlueRival",0,0.05f);
    }
    
    public void StartRedRivalInvoke()
    {
        isRedSelect = true;
        // Same as the blue side, using SelectRedRival. That string must also match the method name
        // exactly.
        InvokeRepeating("SelectRedRival",0,0.05f);
    }

    public void RedReady()
    {
        // Swaps the red side's ready indicator to the shared ready sprite. Nothing here resets it
        // back.
        redReady.sprite = ready;
    }

    public void BlueReady()
    {
        blueReady.sprite = ready;
    }
    
    
    /// <summary>
    /// Maps a combo count to a bonus value. Counts 1 and 2 give 0. Counts 3, 4 and 5 give
    /// combo1_Bonus, combo2_Bonus and combo3_Bonus from the settings; for example, a combo of 4
    /// returns combo2_Bonus. Any other count, including 0, negatives or 6 and above, falls through
    /// and returns the initial 0.
    /// </summary>
    private int ComboValue(int combo)
    {
        var curComboValue = 0;
        switch (combo)
        {
            case 1: //连击1 : 2不存在 .直接把1幅度太大除掉 , 修改为 0 , 但是不修改起效时间
                curComboValue = 0;
                break;
            case 2:
                curComboValue = 0;
                break;
            case 3:
                curComboValue = GlobalData.Instance.m_SettingInfo.combo1_Bonus;
                break;
            case 4:
                curComboValue = GlobalData.Instance.m_SettingInfo.combo2_Bonus;
                break;
            case 5:
                curComboValue = GlobalData.Instance.m_SettingInfo.combo3_Bonus;
                break;
        }
        return curComboValue;
    }
}
