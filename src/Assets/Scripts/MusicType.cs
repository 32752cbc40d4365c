using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏所用的音效名称枚举列表
/// </summary>
public enum MusicType
{
    /// <summary>
    /// 游戏背景主界面
    /// </summary>
    MainTitle,
    /// <summary>
    /// 游戏背景游戏界面
    /// </summary>
    InGame,

    //公共音效区域
    /// <summary>
    /// 窗口开启关闭音效
    /// </summary>
    Click,
    /// <summary>
    /// 三秒倒计时音效
    /// </summary>
    CountDown,
    /// <summary>
    /// 胜利滑稽音效
    /// </summary>
    Win,
    /// <summary>
    /// 喉管失败音效
    /// </summary>
    Fail,
    /// <summary>
    /// 游戏结束音效
    /// </summary>
    Over,
    /// <summary>
    /// 解锁
    /// </summary>
    Unlock,

    /// <summary>
    /// 游戏中普通拓展型音效
    /// </summary>
    Extend0,
    /// <summary>
    /// 游戏中困难拓展型音效
    /// </summary>
    Extend1,
    /// <summary>
    /// 游戏中夹起音效
    /// </summary>
    Clip0,
    /// <summary>
    /// 游戏中夹起音效 （炫技会依次赋值1,2,3）
    /// 如果正在播放了,则会打断播放 （防止超过一定数量的玩家点击该音频,出现大批量噪音源）
    /// </summary>
    Clip1,
    /// <summary>
    /// 游戏中咀嚼音效
    /// </summary>
    Chew,
    /// <summary>
    /// 游戏中食物融化音效
    /// </summary>
    Combo,
    /// <summary>
    /// 游戏结束爽音效
    /// </summary>
    Splash,
    /// <summary>
    /// 游戏结束被烫音效
    /// </summary>
    Hot,
    /// <summary>
    /// 游戏结束植物融化音效
    /// </summary>
    Mush,
    /// <summary>
    /// 游戏结束被撞音效（不播放了）
    /// </summary>
    Hit,
    /// <summary>
    /// 游戏结束闪电一样下去
    /// </summary>
    Spark,
    /// <summary>
    /// 打嗝音效(做废)
    /// </summary>
    Burpe,
    /// <summary>
    /// 背景音乐发布食物音效
    /// </summary>
    Serving,
}
