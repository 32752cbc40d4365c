/*
 * Holds the state enums of SingleMgr and the helpers it calls when a chopstick action ends, when
 * the input buttons must be locked or unlocked, and when combo or rival values are needed.
 * ResetChopSingle and ResetChopEmpty clear the per-side flags and timers the rest of the class
 * sets, and re-attach the A, D and W button handlers; ChopEmpty is the locking counterpart of
 * ResetChopEmpty. GetEatCountDic builds remaining food counts and passes them to DictonarySort,
 * which writes them largest first into GlobalData.Instance.eatCountSort_Dic. ComboValue and
 * GetRandomRivalInfo only read settings or draw random numbers and change no state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public partial class SingleMgr : MonoBehaviour
{
    private enum ServingMgr
    {
        match,
        firstStart,
        start,
        stop,
        close,
    }

    private enum SpMgr
    {
        havoc,
        vomitMy,
        vomitRival,
        idle,
        changeMy,
        changeRival,
    }

    /// <summary>
    /// FoodOneCookMgr, FoodTwoCookMgr and FoodSpCookMgr list the same members but are separate
    /// types, so a value of one cannot be assigned to another without a cast.
    /// </summary>
    private enum FoodOneCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver,
    }

    private enum FoodTwoCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver,
    }

    private enum FoodSpCookMgr
    {
        cooking,          //正在烹饪
        cooked,           //烹饪成功
        cookBad,           //烹饪失败
        cookOver,       //烹饪纠正
    }

    /// <summary>
    /// ResetOne and ResetTwo, like LevelResultOne/Two and OneBack/TwoBack, mirror each other so
    /// each side keeps its own independently typed state.
    /// </summary>
    private enum ResetOne
    {
        reset,
        resetOver,          //重置完成
    }

    private enum ResetTwo
    {
        reset,
        resetOver,        //重置完成
    }

    private enum GoldAddTweenCtrl
    {
        startTween,
        resualtTween,
        idle,
    }

    private enum LevelResultOne
    {
        chibao,       // 胜利
        chiwan,        // 平局
        over,           // 失败
        unlock,
        noResult,

    }

    private enum LevelResultTwo
    {
        chibao,        // 胜利
        chiwan,        // 平局
        over,          // 失败
        unlock,
        noResult,

    }

    private enum OneBack
    {
        backStart,
        backing,
        backOver,
        normal,
    }

    private enum TwoBack
    {
        backStart,
        backing,
        backOver,
        normal,
    }

    //直接筷子执行完成，重置筷子
    public void ResetChopSingle()
    {
        // Only one branch runs per call: if both isRivalEatsp and isMyEatsp are true, the rival
        // side is reset and isMyEatsp stays true until the next call; if neither is set, nothing
        // changes.
        if (isRivalEatsp)
        {
            this.missTip = true;
            isRivalEatsp = (false);
            isGetSpMiss_One = false;
            lvRival.gameObject.SetActive(false);
            heiRival.gameObject.SetActive(false);
            switchMainRival.gameObject.SetActive(false);

            ChopTwo_Loosen_Time = 0;
            AI_Push = false;
            jiaquTwo = true;
            isLoosenTwoChop = false;
            isCreateThrowOne = false;
            // Priority is called only after the rival-side reset, once its flags and timer are
            // cleared.
            Priority();
        }
        else if (isMyEatsp)
        {
            missTip = true;
            isMyEatsp = (false);
            Chop_One_T = 0;
            isGetSpMiss_Two = false;
            pressW = false;
            ChopOne_Loosen_Time = 0;
            lvMy.gameObject.SetActive(false);
            heiMy.gameObject.SetActive(false);
            switchMainMy.gameObject.SetActive(false);
            jiaquOne = true;
            isLoosenOneChop = false;
            isCreateThrowTwo = false;
            // With isChange false the handlers are assigned with =, which replaces whatever was
            // attached to those events, and the buttons return to full white.
            if (!isChange)
            {
                EventTriggerListener.Get(btnA.gameObject).onDown = this.OnButtonDown;
                EventTriggerListener.Get(btnA.gameObject).onUp = this.OnButtonUp;
                EventTriggerListener.Get(btnD.gameObject).onDown = this.OnButtonDown;
                EventTriggerListener.Get(btnD.gameObject).onUp = this.OnButtonUp;
                EventTriggerListener.Get(btnW.gameObject).onDown = this.OnButtonDown;
                EventTriggerListener.Get(btnW.gameObject).onUp = this.OnButtonUp;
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
                // When isChange was set, the press flags are cleared and btnD and btnA are looked
                // up again by child name under wasd, so both fields point back to the ButtonD and
                // ButtonA children.
                btnD = wasd.Find("ButtonD").GetComponent<Button>();
                btnA = wasd.Find("ButtonA").GetComponent<Button>();
            }
        }


    }



    //返回相应数量
    int ComboValue(int combo)
    {
        int comboValue = 0;
        // Combos 1 and 2 give no bonus; 3, 4 and 5 map to combo1_Bonus, combo2_Bonus and
        // combo3_Bonus. Any other value, such as 0, a negative number or 6, falls through the
        // switch and returns 0; for example ComboValue(4) returns combo2_Bonus.
        switch (combo)
        {
            case 1:
                comboValue = 0;
                break;
            case 2:
                comboValue = 0;
                break;
            case 3:
                comboValue = GlobalData.Instance.m_SettingInfo.combo1_Bonus;
                break;
            case 4:
                comboValue = GlobalData.Instance.m_SettingInfo.combo2_Bonus;
                break;
            case 5:
                comboValue = GlobalData.Instance.m_SettingInfo.combo3_Bonus;
                break;
        }
        return comboValue;
    }

    //空白的筷子状态
    private void ResetChopEmpty()
    {
        // The handlers are set with = rather than +=, so after this call each button has exactly
        // OnButtonDown and OnButtonUp attached, whether or not ChopEmpty ran before.
        isEmpty = false;
        emptyPauseTimer = 0;
        EventTriggerListener.Get(btnA.gameObject).onDown = this.OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = this.OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = this.OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = this.OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = this.OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = this.OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnD.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        btnW.GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }


    #region//特效
    private void ChopEmpty()
    {
        // Detaches the button handlers and dims the buttons to half brightness, so input is
        // ignored until ResetChopEmpty attaches them again and clears isEmpty.
        isEmpty = true;
        EventTriggerListener.Get(btnA.gameObject).onDown -= this.OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp -= this.OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown -= this.OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp -= this.OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown -= this.OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp -= this.OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
    }

    /// <summary>
    /// Hides the per-side and kinpika effects, then hides three named effect objects on every pot
    /// child whose name is 10023, 10024 or 10026 and whose Food(Clone) has children.
    /// </summary>
    private void CloseSpParticle()
    {
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);
        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);
        kinpika.gameObject.SetActive(false);
        for (int j = 0; j < pot.childCount; j++)
        {
            if (pot.GetChild(j).name == 10023.ToString() || pot.GetChild(j).name == 10024.ToString() || pot.GetChild(j).name == 10026.ToString())
            {
                if (pot.GetChild(j).childCount > 0)
                {
                    // Transform.Find returns null when no child matches, so this chain expects
                    // Food(Clone), the fudong object and its three effect children to exist; a
                    // missing one makes the next call throw.
                    if (pot.GetChild(j).Find("Food(Clone)").childCount > 0)
                    {
                        // The effect objects sit under fudong2(Clone) when the first title_Dic
                        // entry has ID 101, and under fudong(Clone) otherwise.
                        if (title_Dic[0].ID == 101)
                        {
                            pot.GetChild(j).transform.Find("Food(Clone)").Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                            pot.GetChild(j).Find("Food(Clone)").Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                            pot.GetChild(j).Find("Food(Clone)").Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                        }
                        else
                        {
                            pot.GetChild(j).Find("Food(Clone)").Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                            pot.GetChild(j).Find("Food(Clone)").Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                            pot.GetChild(j).Find("Food(Clone)").Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }
    #endregion

    private void GetEatCountDic()
    {
        // Each value is food_Count from GlobalData.Instance.m_Food_Dic minus startMenu_EatCount at
        // the same index; for example food_Count 10 with 3 eaten stores 7. startMenu must hold no
        // repeated IDs, since Dictionary.Add throws on a duplicate key, and startMenu_EatCount
        // must be at least as long as startMenu.
        eatCount_Dic.Clear();
        for (int i = 0; i < startMenu.Count; i++)
        {
            eatCount_Dic.Add(startMenu[i], GlobalData.Instance.m_Food_Dic[startMenu[i]].food_Count - startMenu_EatCount[i]);
        }
        DictonarySort(eatCount_Dic);
    }

    void DictonarySort(Dictionary<int, int> dic)
    {
        // The global dictionary is cleared first so entries from an earlier sort do not remain.
        // OrderByDescending is stable, so equal counts keep their source order; for example {5:2,
        // 8:7, 3:7} is added as 8, 3, 5.
        GlobalData.Instance.eatCountSort_Dic.Clear();
        var dicEatCount = from objDic in dic orderby objDic.Value descending select objDic;

        foreach (KeyValuePair<int, int> keyvalue in dicEatCount)
        {
            GlobalData.Instance.eatCountSort_Dic.Add(keyvalue.Key, keyvalue.Value);
        }

    }


    #region 给对手随便生成一个食物

    /// <summary>
    /// levelInfo 1 to 9 and type 0 to 2 select a range; any other combination returns 0. The int
    /// overload of Random.Range excludes its upper bound, so level 2 with type 1 yields 500 to
    /// 1499. For each type, both bounds rise or stay equal as the level rises.
    /// </summary>
    private int GetRandomRivalInfo(int levelInfo, int type)
    {
        int r = 0;
        if (levelInfo == 1)
        {
            if (type == 0)
            {
                r = Random.Range(0, 15);
            }
            else if (type == 1)
            {
                r = Random.Range(70, 300);
            }
            else if (type == 2)
            {
                r = Random.Range(0, 30);
            }
        }
        else if (levelInfo == 2)
        {
            if (type == 0)
            {
                r = Random.Range(7, 30);
            }
            else if (type == 1)
            {
                r = Random.Range(500, 1500);
            }
            else if (type == 2)
            {
                r = Random.Range(25, 40);
            }
        }
        else if (levelInfo == 3)
        {
            if (type == 0)
            {
                r = Random.Range(15, 40);
            }
            else if (type == 1)
            {
                r = Random.Range(700, 2200);
            }
            else if (type == 2)
            {
                r = Random.Range(40, 50);
            }
        }
        else if (levelInfo == 4)
        {
            if (type == 0)
            {
                r = Random.Range(20, 60);
            }
            else if (type == 1)
            {
                r = Random.Range(1200, 3700);
            }
            else if (type == 2)
            {
                r = Random.Range(45, 60);
            }
        }
        else if (levelInfo == 5)
        {
            if (type == 0)
            {
                r = Random.Range(25, 80);
            }
            else if (type == 1)
            {
                r = Random.Range(1500, 4000);
            }
            else if (type == 2)
            {
                r = Random.Range(50, 65);
            }
        }
        else if (levelInfo == 6)
        {
            if (type == 0)
            {
                r = Random.Range(40, 100);
            }
            else if (type == 1)
            {
                r = Random.Range(2000, 5700);
            }
            else if (type == 2)
            {
                r = Random.Range(55, 70);
            }
        }
        else if (levelInfo == 7)
        {
            if (type == 0)
            {
                r = Random.Range(50, 120);
            }
            else if (type == 1)
            {
                r = Random.Range(4000, 6700);
            }
            else if (type == 2)
            {
                r = Random.Range(60, 75);
            }
        }
        else if (levelInfo == 8)
        {
            if (type == 0)
            {
                r = Random.Range(60, 140);
            }
            else if (type == 1)
            {
                r = Random.Range(6000, 8000);
            }
            else if (type == 2)
            {
                r = Random.Range(65, 80);
            }
        }
        else if (levelInfo == 9)
        {
            if (type == 0)
            {
                r = Random.Range(80, 200);
            }
            else if (type == 1)
            {
                r = Random.Range(8000, 20000);
            }
            else if (type == 2)
            {
                r = Random.Range(70, 90);
            }
        }
        return r;
    }
    #endregion
}
