/*
 * Runs a six-step tutorial overlay and blinks its "Text" label. Awake caches the child panels and
 * the label. Each frame, Update toggles the label's alpha and shows the single panel for the
 * current step, m_indexGuide. On steps 2 and 3 it also reveals sub-images one after another on
 * timers. PressTouch is the only way to change the step: it moves it forward, and after step 6 it
 * resets the state, hides the overlay and, when GlobalData's m_FirstLogin is 0, opens the sibling
 * UI and Start objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Guide : MonoBehaviour
{
    /// <summary>
    /// Filled by name lookup in Awake. Step 1 shows Lead00, and steps 2 to 6 show Lead01 to Lead05
    /// in turn. Each step hides every other panel.
    /// </summary>
    private Transform m_Lead01;
    private Transform m_Lead02;
    private Transform m_Lead03;
    private Transform m_Lead04;
    private Transform m_Lead05;
    private Transform m_Lead00;

    private Vector3 m_OnlyTest01;
    private Vector3 m_OnlyTest02;

    private Text m_Color;
    /// <summary>
    /// The current step, from 1 to 6. PressTouch moves it forward and sets it back to 1 after step
    /// 6.
    /// </summary>
    private int m_indexGuide = 1;

    /// <summary>
    /// A value that swings between about 0 and 1 by adding m_Speed each frame. The code shown never
    /// reads it.
    /// </summary>
    private float m_PosHand = 0;

    /// <summary>
    /// The value is 1 at the start. The first frame lifts m_PosHand to exactly 1, which is not
    /// above 1, and the second frame lifts it to 2, which causes the first reversal.
    /// </summary>
    private float m_Speed = 1f;
    /// <summary>
    /// These reveal timers only grow while their step is shown. Only PressTouch sets them back to
    /// zero, when it wraps from step 6, so going back over a step does not replay its reveals.
    /// </summary>
    private float tipOneTimer_Lead01 = 0f;
    private float tipTwoTimer_Lead01 = 0f;
    private float tipThreeTimer_Lead01 = 0;
    private float tipOneTimer_Lead02 = 0;
    private float tipTwoTimer_Lead02 = 0;
    /// <summary>
    /// Seconds between reveals after the first one; the first reveal on each step uses a fixed 0.2
    /// s.
    /// </summary>
    private float tipTime = 1f;
    private float m_ColorTimeWrite = 0f;
    private float m_ColorTimeBlack = 0f;
    /// <summary>
    /// The label stays opaque for m_StartWrite (0.6 s) and transparent for m_StartBlack (0.4 s), so
    /// one full blink takes 1 s.
    /// </summary>
    private float m_StartWrite = 0.6f;
    private float m_StartBlack = 0.4f;
    /// <summary>
    /// True while the label is waiting to become opaque, false while it is waiting to become
    /// transparent.
    /// </summary>
    private bool m_Changed = true;

    void Awake()
    {
        m_Lead01 = transform.Find("Lead01");
        m_Lead02 = transform.Find("Lead02");
        m_Lead03 = transform.Find("Lead03");
        m_Lead04 = transform.Find("Lead04");
        m_Lead05 = transform.Find("Lead05");

        m_Lead00 = transform.Find("Lead00");

        // Awake reads the children by name, so Lead00 to Lead05 and Text must exist under this
        // object. Otherwise the SetActive calls in Update fail.
        m_Color = transform.Find("Text").GetComponent<Text>();
    }

    void Update()
    {
        // Example: starting transparent, the label turns dark grey at alpha 1 once more than 0.4 s
        // has passed. It turns transparent again after a further 0.6 s, and each timer is reset
        // when its switch happens.
        if (m_Changed)
        {
            m_ColorTimeBlack += Time.deltaTime;
            if (m_ColorTimeBlack > m_StartBlack)
            {
                m_Color.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
                m_ColorTimeBlack = 0;
                m_Changed = false;
            }
        }
        else
        {
            m_ColorTimeWrite += Time.deltaTime;
            if (m_ColorTimeWrite > m_StartWrite)
            {
                m_Color.color = new Color(0.2f, 0.2f, 0.2f, 0.0f);
                m_ColorTimeWrite = 0;
                m_Changed = true;
            }
        }

        // The step logic runs when the first-login flag is 0 or when this object is active.
        if (GlobalData.Instance.m_FirstLogin == 0 || gameObject.activeSelf)
        {
            if (m_indexGuide == 1)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);
                m_Lead00.gameObject.SetActive(true);

                // Example at 60 fps (deltaTime ≈ 0.0167): after a reversal m_Speed is about ±0.033
                // per frame, so a swing from 1 to 0 takes about 30 frames. The step keeps the
                // frame time captured at the last reversal.
                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }
            }
            if (m_indexGuide == 2)
            {
                m_Lead01.gameObject.SetActive(true);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);
                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }

                // This is a chain for Lead01. Image0 appears after 0.2 s, Image after 1 s more,
                // and Image1 after another 1 s.
                if(tipOneTimer_Lead01 < 0.2f)
                {
                    tipOneTimer_Lead01 += Time.deltaTime;
                }
                else
                {
                    m_Lead01.transform.Find("Image0").gameObject.SetActive(true);

                }
                // The check uses whether Image0 is active, not the first timer, so each later
                // stage waits for the stage before it to be shown.
                if (m_Lead01.transform.Find("Image0").gameObject.activeSelf)
                {
                    if (tipTwoTimer_Lead01 < tipTime)
                    {
                        tipTwoTimer_Lead01 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead01.transform.Find("Image").gameObject.SetActive(true);
                    }
                }
                if (m_Lead01.transform.Find("Image").gameObject.activeSelf)
                {
                    if (tipThreeTimer_Lead01 < tipTime)
                    {
                        tipThreeTimer_Lead01 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead01.transform.Find("Image1").gameObject.SetActive(true);
                    }
                }
            }
            if (m_indexGuide == 3)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(true);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);
                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }

                // This is the same chain for Lead02, with two stages: Image after 0.2 s, then
                // Image1 after another second.
                if (tipOneTimer_Lead02 < 0.2f)
                {
                    tipOneTimer_Lead02 += Time.deltaTime;
                }
                else
                {
                    m_Lead02.transform.Find("Image").gameObject.SetActive(true);
                }
                if (m_Lead02.transform.Find("Image").gameObject.activeSelf)
                {
                    if (tipTwoTimer_Lead02 < tipTime)
                    {
                        tipTwoTimer_Lead02 += Time.deltaTime;
                    }
                    else
                    {
                        m_Lead02.transform.Find("Image1").gameObject.SetActive(true);
                    }
                }
                
            }
            // Steps 4 to 6 only switch the visible panel and move the hand value; they have no
            // staged reveals.
            if (m_indexGuide == 4)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(true);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(false);
                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }
            }
            if (m_indexGuide == 5)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(true);
                m_Lead05.gameObject.SetActive(false);
                m_Lead00.gameObject.SetActive(false);
                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }
            }
            if (m_indexGuide == 6)
            {
                m_Lead01.gameObject.SetActive(false);
                m_Lead02.gameObject.SetActive(false);
                m_Lead03.gameObject.SetActive(false);
                m_Lead04.gameObject.SetActive(false);
                m_Lead05.gameObject.SetActive(true);
                m_Lead00.gameObject.SetActive(false);

                m_PosHand += m_Speed;

                if (m_PosHand > 1)
                {
                    m_Speed = -Time.deltaTime * 2;
                }
                else if (m_PosHand < 0)
                {
                    m_Speed = Time.deltaTime * 2;
                }
            }
        }

    }

    /// <summary>
    /// Steps 1 to 5 only move to the next step. Step 6 resets the whole guide and closes it.
    /// </summary>
    public void PressTouch()
    {
        if (m_indexGuide < 6)
        {
            m_indexGuide++;
        }
        else if (m_indexGuide == 6)
        {
            // The sibling "UI" object is found under the same parent before this object is made
            // inactive.
            Transform UI = transform.parent.Find("UI");
            Transform thisGo = gameObject.transform;

            m_indexGuide = 1;
            tipOneTimer_Lead01 = 0;
            tipTwoTimer_Lead01 = 0;
            tipThreeTimer_Lead01 = 0;
            tipOneTimer_Lead02 = 0;
            tipTwoTimer_Lead02 = 0;

            // The revealed sub-images are hidden so their chains play again from the start the
            // next time steps 2 and 3 are shown.
            m_Lead01.transform.Find("Image0").gameObject.SetActive(false);
            m_Lead01.transform.Find("Image").gameObject.SetActive(false);
            m_Lead01.transform.Find("Image1").gameObject.SetActive(false);
            m_Lead02.transform.Find("Image").gameObject.SetActive(false);
            m_Lead02.transform.Find("Image1").gameObject.SetActive(false);
            // Making the object inactive stops Update until something turns it on again.
            thisGo.gameObject.SetActive(false);

            // Only when the first-login flag is 0 does this open the name input and the Start
            // object, then call DetectionSave and after it DetectionLoad.
            if(GlobalData.Instance.m_FirstLogin == 0)
            {
                UI.gameObject.SetActive(true);
                UI.Find("InputName").gameObject.SetActive(true);
                transform.parent.Find("Start").gameObject.SetActive(true);
                GlobalData.Instance.DetectionSave();
                GlobalData.Instance.DetectionLoad();
            }
        }
    }
}
