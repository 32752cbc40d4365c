using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏所有可更改的常值枚举
/// </summary>
public enum SettingsEnum
{
    /// <summary>
    /// 对战时间
    /// </summary>
    Fight_Time,
    /// <summary>
    /// 食用时间
    /// </summary>
    Food_Time,
    /// <summary>
    /// 单边格子数
    /// </summary>
    GridNum,
    /// <summary>
    /// 金币数量
    /// </summary>
    Gold,
    /// <summary>
    /// 游戏难度参数
    /// </summary>
    Difficulty,
    /// <summary>
    /// AI反应速度
    /// </summary>
    AIspeed,
    /// <summary>
    /// AI投喂概率
    /// </summary>
    AIprobability,
    /// <summary>
    /// 胜利得分
    /// </summary>
    Integral_Win,
    /// <summary>
    /// 失败得分
    /// </summary>
    Integral_Failure,
    /// <summary>
    /// 产出得分
    /// </summary>
    Integral_Create,
    /// <summary>
    /// 最低投喂
    /// </summary>
    Serving_Max,
    /// <summary>
    /// 最高投喂
    /// </summary>
    Serving_Min,
    /// <summary>
    /// 投喂间隔
    /// </summary>
    Serving_Time,
    /// <summary>
    /// 广告金币
    /// </summary>
    AD_gold,
    /// <summary>
    /// 胜利
    /// </summary>
    win_gold,
    /// <summary>
    /// 炫技加成1
    /// </summary>
    combo1_Bonus,
    /// <summary>
    /// 炫技加成2
    /// </summary>
    combo2_Bonus,
    /// <summary>
    /// 炫技加成3
    /// </summary>
    combo3_Bonus,
}

/// <summary>
/// Fields mirror the SettingsEnum members by name, one for one, so adding or renaming a setting
/// means changing both.
/// </summary>
public struct SettingsInfo
{
    /// <summary>
    /// Times, difficulty and the AI speed and probability are floats; grid size, gold, scores,
    /// serving counts and combo bonuses are ints.
    /// </summary>
    public float Fight_Time;
    public float Food_Time;
    public int GridNum;
    public int Gold;
    public float Difficulty;
    public float AIspeed;
    public float AIprobability;
    public int Integral_Win;
    public int Integral_Failure;
    public int Integral_Create;
    public int Serving_Max;
    public int Serving_Min;
    public float Serving_Time;
    public int AD_gold;
    public int win_gold;
    public int combo1_Bonus;
    public int combo2_Bonus;
    public int combo3_Bonus;

}
