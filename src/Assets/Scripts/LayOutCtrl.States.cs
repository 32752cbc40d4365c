/*
 * Holds the layout's state enums and helper routines for its cooking round. CloseSpParticle
 * switches off the special-effect objects on both sides and inside certain pot foods. The
 * ChopEmpty and ResetChopEmpty pairs lock and unlock one player's A, D and W buttons. While doing
 * so they keep the isOneEmpty or isTwoEmpty flag, the button listeners and the button tint in
 * step. GetRandomName draws a prefix or a suffix from GlobalData's random name table.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class LayOutCtrl : MonoBehaviour
{
    /// <summary>
    /// The One and Two enums have identical member lists, but each is a distinct type, so one
    /// side's value cannot be stored in the other side's field without a cast.
    /// </summary>
    enum FoodOneCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver,
    };

    enum FoodTwoCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver,
    }

    enum FoodSpCookMgr
    {
        cooking,
        cooked,
        cookBad,
        cookOver,
    }

    enum OneBack
    {
        backStart,
        backing,
        backOver,
        normal,
    }

    enum TwoBack
    {
        backStart,
        backing,
        backOver,
        normal,
    }

    enum LevelResultOne
    {
        chibao,
        chiwan,
        over,
        noResult,
    }

    enum LevelResultTwo
    {
        chibao,
        chiwan,
        over,
        noResult,
    }

    enum SpMgr
    {
        havoc,
        vomitMy,
        vomitRival,
        idle,
        changeMy,
        changeRival,
    }

    enum ServingMgr
    {
        match,
        firstStart,
        start,
        stop,
        close,
    }

    enum ResetOne
    {
        reset,
        resetOver,
    }

    enum ResetTwo
    {
        reset,
        resetOver,
    }

    /// <summary>
    /// Hides the rival's and the player's own effect objects first, then the effect children of the
    /// matching foods in the pot.
    /// </summary>
    private void CloseSpParticle()
    {
        lvRival.gameObject.SetActive(false);
        heiRival.gameObject.SetActive(false);

        lvMy.gameObject.SetActive(false);
        heiMy.gameObject.SetActive(false);

        for (int i = 0; i < pot.childCount; i++)
        {
            // Only pot children with these three names are touched; every other child is skipped.
            if (pot.GetChild(i).name == "10023" || pot.GetChild(i).name == "10024" || pot.GetChild(i).name == "10026")
            {
                // The two childCount checks skip empty slots. Past them, Transform.Find returns
                // null for a missing child, so each matching food must carry the expected wrapper
                // and all three effect objects, or the chain throws.
                if (pot.GetChild(i).childCount > 0)
                {
                    if (pot.GetChild(i).Find("Food(Clone)").childCount > 0)
                    {
                        // The first title entry picks the wrapper: ID 101 looks under
                        // fudong2(Clone), and any other ID looks under fudong(Clone).
                        if (title_Dic[0].ID == 101)
                        {
                            pot.GetChild(i).transform.Find("Food(Clone)").Find("fudong2(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                            pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                            pot.GetChild(i).Find("Food(Clone)").Find("fudong2(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                        }
                        else
                        {
                            pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("heianqixishiwu").gameObject.SetActive(false);
                            pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("lvyanshiwu").gameObject.SetActive(false);
                            pot.GetChild(i).Find("Food(Clone)").Find("fudong(Clone)").Find("jinshanshanshiwu").gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlocks player one's buttons. Plain assignment replaces each listener's whole delegate with
    /// exactly one handler, so calling this twice never stacks OnButtonDown or OnButtonUp. The
    /// pause timer also restarts from zero.
    /// </summary>
    private void ResetChopEmptyOne()
    {
        isOneEmpty = false;
        emptyOnePauseTimer = 0f;
        EventTriggerListener.Get(btnA.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp = OnButtonUp;
        // Full white restores the normal tint; the lock methods dim the buttons to 0.5 grey.
        btnA.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnD.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnW.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }//重置喷枪猪油
    /// <summary>
    /// Locks player one's buttons by detaching the press and release handlers while isOneEmpty is
    /// true, and greys them to show the lock. Removing a handler that is not attached leaves the
    /// delegate as it is, so a repeat call changes nothing further.
    /// </summary>
    private void ChopEmptyOne()
    {
        isOneEmpty = true;
        EventTriggerListener.Get(btnA.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnA.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnD.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnD.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnW.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnW.gameObject).onUp -= OnButtonUp;
        btnA.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        btnD.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        btnW.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
    }//禁用喷枪按钮
    /// <summary>
    /// The same lock as ChopEmptyOne, applied to the 2P buttons and isTwoEmpty. It leaves
    /// emptyTwoPauseTimer alone; ResetChopEmptyTwo is what zeroes it.
    /// </summary>
    private void ChopEmptyTwo()
    {
        isTwoEmpty = true;
        EventTriggerListener.Get(btnA_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp -= OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown -= OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp -= OnButtonUp;
        btnA_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        btnD_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
        btnW_2P.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
    }
    /// <summary>
    /// Mirror of ResetChopEmptyOne for the 2P buttons, again assigning rather than adding handlers.
    /// </summary>
    private void ResetChopEmptyTwo()
    {
        isTwoEmpty = false;
        emptyTwoPauseTimer = 0f;
        EventTriggerListener.Get(btnA_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnA_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnD_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnD_2P.gameObject).onUp = OnButtonUp;
        EventTriggerListener.Get(btnW_2P.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnW_2P.gameObject).onUp = OnButtonUp;
        btnA_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnD_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        btnW_2P.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }//重置喷枪猪油

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound, so the index runs from 0 to
    /// Count-1; with five entries it yields 0 to 4. The table must not be empty. Each call draws
    /// afresh, so a prefix and a suffix taken by two calls can come from different entries.
    /// </summary>
    string GetRandomName(bool isPrefix)
    {
        string name = null;
        int random = Random.Range(0, GlobalData.Instance.m_RandomName_Dic.Count);
        if (isPrefix)
        {
            name = GlobalData.Instance.m_RandomName_Dic[random].prefix;
        }
        else
        {
            name = GlobalData.Instance.m_RandomName_Dic[random].suffix;
        }
        return name;
    }
}
