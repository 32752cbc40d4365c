/*
 * Runs an unlock popup window. Awake finds a controller and an audio manager through the parent
 * hierarchy. Start plays the unlock sound and possibly a food sound. Each frame, Update runs a
 * small state machine: it fires the Animator's Open trigger until WindowClose is called, then
 * fires Close and destroys the window once the animation has shrunk it to zero scale. A collection
 * background or a UI single panel is moved in sibling order so that it sits behind or in front of
 * the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockWindowCtrl : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {
        tweenWindow = transform.GetComponent<Animator>();
        // Both branches can match, and then the UI branch's audio manager replaces the one found
        // here.
        if (transform.parent.CompareTag("Menu") || transform.parent.CompareTag("Theme") || transform.parent.CompareTag("Chopsticks") || transform.parent.CompareTag("Rival"))
        {
            m_CollCtrl = transform.parent.GetComponent<CollectionCtrl>();
            m_AudioMgr = m_CollCtrl.transform.parent.parent.GetComponent<AudioMgr>();
        }
        if (transform.parent.parent.name.Equals("UI"))
        {
            m_UICtrl = transform.parent.parent.GetComponent<UICtrl>();
            m_AudioMgr = m_UICtrl.transform.parent.GetComponent<AudioMgr>();
        }


    }

    void Start()
    {
        tweenCtrl = TweenCtrl.startTween;
        //播放解锁音效
        m_AudioMgr.PlayDynamicAudioByName(MusicType.Unlock);

        if (transform.parent.CompareTag("Menu"))
        {
            // Integer division drops the sprite name's last digit, so the name "123456" requests
            // sound 12345.
            m_AudioMgr.PlayDynamicFoodNormalAudioByName(
                int.Parse(transform.Find("IntroImage").GetComponent<Image>().sprite.name) / 10);
        }

        if (transform.parent.parent.name.Equals("UI"))
        {
            //将singlePanel移到同级最后，不允许再次点击
            m_UICtrl.singlePanel.SetAsLastSibling();

            string foodName = transform.Find("IntroImage").GetComponent<Image>().sprite.name;
            // Only six-character sprite names are parsed, and the sound plays only when the food
            // dictionary has the truncated key.
            if (foodName.Length == 6)
            {
                if (GlobalData.Instance.m_Food_Dic.ContainsKey(int.Parse(foodName) / 10))
                {
                    m_AudioMgr.PlayDynamicFoodNormalAudioByName(int.Parse(foodName) / 10);
                }
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        switch (tweenCtrl)
        {
            //开启动画
            case TweenCtrl.startTween:
                //如果收集控制不为空，将背景的层级设置在本窗口之下
                if (m_CollCtrl != null)
                {
                    // When either ad flag is set, the background's order is left untouched.
                    if (!m_CollCtrl.isAds_1004 && !m_CollCtrl.isAds_5011)
                    {
                        // Index minus one places the background directly behind this window, so it
                        // covers what lies beneath.
                        m_CollCtrl.backGround.SetSiblingIndex(transform.GetSiblingIndex() - 1);
                    }
                }

                // This runs every frame, so Open is set again and again until WindowClose changes
                // the state.
                tweenWindow.SetTrigger("Open");
                break;
            //关闭动画
            case TweenCtrl.endTween:
                tweenWindow.SetTrigger("Close");
                // Zero scale marks the end of the Close animation; until then this branch waits.
                if (transform.localScale == Vector3.zero)
                {
                    if (m_CollCtrl != null)
                    {
                        if (!m_CollCtrl.isAds_1004 && !m_CollCtrl.isAds_5011)
                        {
                            m_CollCtrl.backGround.SetAsFirstSibling();
                        }

                        // Clearing the ad flags lets the next window reposition the background
                        // again.
                        if (m_CollCtrl.isAds_1004)
                        {
                            m_CollCtrl.isAds_1004 = false;
                        }

                        if (m_CollCtrl.isAds_5011)
                        {
                            m_CollCtrl.isAds_5011 = false;
                        }

                    }
                    // Scale is restored before destruction.
                    transform.localScale = Vector3.one;
                    tweenCtrl = TweenCtrl.idle;
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                }
                break;
            //闲置状态
            case TweenCtrl.idle:
                break;
        }

        if (transform.parent.parent.name.Equals("UI"))
        {
            // Once the sibling named "Unlock(Clone)" is inactive, the single panel goes back to
            // the front of its siblings.
            if (!transform.parent.Find("Unlock(Clone)").gameObject.activeSelf)
            {
                m_UICtrl.singlePanel.SetAsFirstSibling();
            }
        }
    }
    /// <summary>
    /// Window_Box调用该函数来关闭边框
    /// </summary>
    public void WindowClose()
    {
        // Only requests the close; Update performs it. The click sound is not played for a parent
        // tagged Rival.
        tweenCtrl = TweenCtrl.endTween;

        if (transform.parent.CompareTag("Menu") || transform.parent.CompareTag("Theme") || transform.parent.CompareTag("Chopsticks"))
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        }

        if (transform.parent.parent.name.Equals("UI"))
        {
            m_AudioMgr.PlayDynamicAudioByName(MusicType.Click);
        }

    }

    //动画状态枚举
    private enum TweenCtrl
    {
        startTween,
        endTween,
        idle,
    }

    private TweenCtrl tweenCtrl;
    //动画组件
    private Animator tweenWindow = null;

    CollectionCtrl m_CollCtrl = null;

    AudioMgr m_AudioMgr = null;

    UICtrl m_UICtrl = null;
}
