/*
 * Adds round gold and win and failure points to running totals, caps each total, then shows the
 * result UI.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SingleMgr : MonoBehaviour 
{

    [HideInInspector]
    /// <summary>
    /// 结算奖励金币和积分
    /// </summary>
    private void ConfirmResult()
    {
        // Gold sums the first title entry, the fight entry keyed by ChopsticksTwo and setting gold
        // times Inarow; totals over 100 clamp to 100.
        level_gold_win += title_Dic[0].gold + fight_Dic[ChopsticksTwo].gold + (GlobalData.Instance.m_SettingInfo.Gold * Inarow);
        if (level_gold_win > 100)
        {
            level_gold_win = 100;
        }
        level_int_win += GlobalData.Instance.m_SettingInfo.Integral_Win + (GlobalData.Instance.m_SettingInfo.Integral_Create * Inarow);
        if (level_int_win > 80)
        {
            level_int_win = 80;
        }
        // Failure points accrue unconditionally and are also capped at 80.
        level_int_fail += GlobalData.Instance.m_SettingInfo.Integral_Failure;
        if (level_int_fail > 80)
        {
            level_int_fail = 80;
        }
        m_UI.gameObject.SetActive(true);
        qipao.gameObject.SetActive(false);
    }
}
