/*
 * Runs the chopstick tug-of-war panel. Presses on button One lower a shared balance, and presses
 * on Two, or the AI's timer in single-player mode, raise it. The balance is clamped to ±clickSteps
 * and mapped onto sco_value in 0…1, which Update draws on the Progress scrollbar every frame.
 * OnEnable resets everything each time the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

//筷子对抗界面：双方连点推动进度条，对抗时间结束时由sco_value决定胜负
public class Fighter : MonoBehaviour
{
    [HideInInspector]
    public float sco_value = 0.5f;          //对抗值0~1：大于0.5玩家一被击退，小于0.5玩家二（AI）被击退
    public int clickSteps = 10;             //从中间推到尽头需要的点击数

    private Scrollbar progress = null;
    private Transform btnOne = null;        //玩家一的推动按钮
    private Transform btnTwo = null;        //玩家二的推动按钮
    private SingleMgr singleMgr = null;
    private int balance = 0;                //玩家二点击数 − 玩家一点击数
    private float rivalClick = 0f;          //AI点击间隔（秒），0为不点击
    private float rivalClickTimer = 0f;

    void Awake()
    {
        progress = transform.Find("Progress").GetComponent<Scrollbar>();
        btnOne = transform.Find("One");
        btnTwo = transform.Find("Two");
        singleMgr = transform.parent.Find("Single").GetComponent<SingleMgr>();
        EventTriggerListener.Get(btnOne.gameObject).onDown = OnButtonDown;
        EventTriggerListener.Get(btnTwo.gameObject).onDown = OnButtonDown;
    }

    void OnEnable()
    {
        balance = 0;
        sco_value = 0.5f;
        rivalClickTimer = 0f;
        //单机时AI按当前关卡的fightClick自动点击，双人时由玩家二点击
        bool isSingle = singleMgr.gameObject.activeSelf;
        // fightClick is the AI's interval in seconds between presses; in two-player mode it is 0,
        // which turns off the timer in Update.
        rivalClick = isSingle ? singleMgr.level_Dic[singleMgr.currentLevel_ID].fightClick : 0f;
        btnTwo.gameObject.SetActive(!isSingle);
    }

    void Update()
    {
        if (rivalClick > 0)
        {
            rivalClickTimer += Time.deltaTime;
            if (rivalClickTimer >= rivalClick)
            {
                // Subtracting the interval, rather than zeroing the timer, carries the leftover
                // time forward, but at most one AI push happens per frame.
                rivalClickTimer -= rivalClick;
                PushTwo();
            }
        }
        progress.value = sco_value;
    }

    private void OnButtonDown(GameObject go)
    {
        if (go == btnOne.gameObject)
        {
            PushOne();
        }
        else if (go == btnTwo.gameObject)
        {
            PushTwo();
        }
    }

    //玩家一推动：进度向下
    public void PushOne()
    {
        if (balance > -clickSteps)
        {
            balance--;
        }
        // With clickSteps 10, balance −3 gives 0.5 − 0.15 = 0.35, and balance −10 gives 0.
        sco_value = 0.5f + balance * 0.5f / clickSteps;
    }

    //玩家二（AI）推动：进度向上
    public void PushTwo()
    {
        if (balance < clickSteps)
        {
            balance++;
        }
        sco_value = 0.5f + balance * 0.5f / clickSteps;
    }
}
