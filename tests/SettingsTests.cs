// issue 5: 设置 (音乐, 音效, 关于, 帮助), 惩罚文字, 名字, 排行榜, 退出游戏
using System.IO;
using System.Linq;
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    const string Edit = "Canvas/UI/Settings/Edit/";
    const string ChangeName = "Canvas/UI/Rank/Background/ChangeName/";
    static GlobalData GD { get { return GlobalData.Instance; } }

    //启动并登录; 第一次启动走完引导, name 不为 null 时输入名字
    static string Menu(string save = null, string name = "小明")
    {
        bool first = save == null;
        save = TestGame.Boot(save);
        TestGame.Run("call Canvas/Loading changeToStart");
        if (first)
        {
            for (int i = 0; i < 6; i++)
            {
                TestGame.Run("call Canvas/Guide PressTouch");
            }
            if (name != null)
            {
                TestGame.Run("type Canvas/UI/InputName/Input/NameInput " + name, "call Canvas/UI PressInputNameConfirm");
            }
        }
        Assert.True(TestGame.Active("Canvas/Start"));
        return save;
    }

    static AudioSource MainTitle()
    {
        return TestGame.Find("Canvas").GetComponent<AudioMgr>().m_ConstSourceMap[MusicType.MainTitle];
    }

    static string Sprite(string path)
    {
        return TestGame.Find(path).GetComponent<Image>().sprite.name;
    }

    static string Text(string path)
    {
        return TestGame.Find(path).GetComponent<Text>().text;
    }

    static string Saved(string save, string file)
    {
        return File.ReadAllText(Path.Combine(save, file));
    }

    //排行榜一列: "名次.名字 分数", 以 | 分隔
    static string Rows(string scroll)
    {
        Transform content = TestGame.Find("Canvas/UI/Rank/Background/" + scroll).GetComponent<ScrollRect>().content;
        return string.Join("|", Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i))
            .Select(row => row.GetComponent<Text>().text + " " + row.Find("PointText").GetComponent<Text>().text));
    }

    static string Row(int place, string name, int value)
    {
        return place + "." + name + " " + value;
    }

    static Rank RankRow(int index)
    {
        return GD.m_Rank_Dic[300 + index];
    }

    //GetCurPoint: 积分 + 每个解锁的食物与人物 10 (存档里没有升级)
    static int CurPoint()
    {
        return GD.Playerintegral + 10 * GD.m_Food_Dic.Values.Count(f => f.unlock) + 10 * GD.m_AI_Dic.Values.Count(a => a.unlock);
    }

    // ---- 五个任务 ----

    [Fact]
    public void SettingsToggleMusicAndEffectsKeptOverRestartAboutHelpAndClose()
    {
        string save = Menu();
        Assert.True(MainTitle().isPlaying);
        TestGame.Run("call Canvas/Start PressSettings");
        Assert.True(TestGame.Active("Canvas/UI/Settings/Background"));
        Assert.Equal("btn_yinyue0", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao0", Sprite("Canvas/UI/Settings/Background/SoundEffects"));

        TestGame.Run("call Canvas/UI MusicBtn", "call Canvas/UI SoundEffectsBtn");
        Assert.False(MainTitle().isPlaying);
        Assert.Equal("btn_yinyue1", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao1", Sprite("Canvas/UI/Settings/Background/SoundEffects"));
        Assert.Equal("0", Saved(save, "Music.txt"));
        Assert.Equal("0", Saved(save, "Loud.txt"));

        //再次启动: 音乐关着, 音效关着; 再按一次音乐又响
        Menu(save);
        Assert.False(MainTitle().isPlaying);
        Assert.Equal(0, TestGame.Find("Canvas").GetComponent<AudioMgr>().m_Loud);
        TestGame.Run("call Canvas/Start PressSettings");
        Assert.Equal("btn_yinyue1", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao1", Sprite("Canvas/UI/Settings/Background/SoundEffects"));
        TestGame.Run("call Canvas/UI MusicBtn", "wait 1");
        Assert.True(MainTitle().isPlaying);
        Assert.Equal("btn_yinyue0", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("1", Saved(save, "Music.txt"));

        TestGame.Run("call Canvas/UI SettingsAbout");
        Assert.True(TestGame.Active("Canvas/UI/Settings/Staff"));
        TestGame.Run("call Canvas/UI SettingsAboutClose");
        Assert.False(TestGame.Active("Canvas/UI/Settings/Staff"));

        //帮助: 引导再来一遍, 结束时只隐藏自己
        TestGame.Run("call Canvas/UI SettingsHelp");
        Assert.True(TestGame.Active("Canvas/Guide/Lead00"));
        Assert.Equal(TestGame.Find("Canvas").childCount - 1, TestGame.Find("Canvas/Guide").GetSiblingIndex());
        for (int i = 0; i < 6; i++)
        {
            TestGame.Run("call Canvas/Guide PressTouch");
        }
        Assert.False(TestGame.Active("Canvas/Guide"));
        Assert.False(TestGame.Active("Canvas/UI/InputName"));
        Assert.True(TestGame.Active("Canvas/UI/Settings"));

        TestGame.Run("call Canvas/UI SettingsClose");
        Assert.False(TestGame.Active("Canvas/UI/Settings"));
        Assert.True(TestGame.Active("Canvas/UI"));
        Assert.True(TestGame.Active("Canvas/Start"));
    }

    [Fact]
    public void PunishmentTextsEditSaveAndDrawnByTheDice()
    {
        Menu();
        string[] old = Enumerable.Range(500, 6).Select(id => GD.m_Reward_Dic[id].description).ToArray();
        TestGame.Run("call Canvas/Start PressSettings", "call Canvas/UI SettingsEdit");
        Assert.True(TestGame.Active("Canvas/UI/Settings/Edit"));
        for (int i = 0; i < 6; i++)
        {
            Assert.Equal(old[i], Text(Edit + (500 + i) + "/Placeholder"));
        }

        TestGame.Run("type " + Edit + "501 输家跳一支舞", "type " + Edit + "503 输家给大家表演一个很长很长的节目");
        TestGame.Run("call Canvas/UI SettingEditSave");
        Assert.Equal("输家跳一支舞", PlayerPrefs.GetString("rewardInfo501"));
        Assert.Equal("输家给大家表演一个很长很长的节目", PlayerPrefs.GetString("rewardInfo503"));
        Assert.Equal(old[0], PlayerPrefs.GetString("rewardInfo500"));
        Assert.Equal(old[5], PlayerPrefs.GetString("rewardInfo505"));
        Assert.Equal("输家跳一支舞", Text(Edit + "501/Placeholder"));
        Assert.Equal("输家给大家表演一个...", Text(Edit + "503/Placeholder"));
        Assert.Equal("", TestGame.Find(Edit + "501").GetComponent<InputField>().text);
        Assert.False(TestGame.Find(Edit + "Save").GetComponent<Button>().enabled);
        Assert.Equal("Saved", Sprite(Edit + "Save"));

        //改动一个输入框, 保存又能按
        TestGame.Run("type " + Edit + "504 x");
        Assert.True(TestGame.Find(Edit + "Save").GetComponent<Button>().enabled);
        Assert.Equal("Save", Sprite(Edit + "Save"));
        TestGame.Run("call Canvas/UI SettingsEditClose");
        Assert.False(TestGame.Active("Canvas/UI/Settings/Edit"));

        //双人骰子从这些文字里抽
        string[] mine = { "甲", "乙", "丙", "丁", "戊", "己" };
        TestGame.Run("call Canvas/UI SettingsEdit");
        for (int i = 0; i < 6; i++)
        {
            TestGame.Run("type " + Edit + (500 + i) + " " + mine[i]);
        }
        TestGame.Run("call Canvas/UI SettingEditSave", "call Canvas/UI SettingsEditClose", "call Canvas/UI SettingsClose");
        for (int round = 0; round < 3; round++)
        {
            TestGame.Run("call Canvas/UI ShowDice", "call Canvas/UI PressDice", "wait 2");
            Assert.Contains(TestGame.Find("Canvas/UI/Dice/DiceInput").GetComponent<InputField>().text, mine);
        }
    }

    [Fact]
    public void NamesChangeInSettingsAndInRank()
    {
        Menu();
        TestGame.Run("call Canvas/Start PressSettings", "call Canvas/UI EditNameOpen");
        Assert.True(TestGame.Active("Canvas/UI/Settings/EditName"));
        TestGame.Run("call Canvas/UI SaveEditName");
        Assert.Equal("小明", GD.playerName);
        Assert.True(TestGame.Active("Canvas/UI/Settings/EditName"));

        TestGame.Run("type Canvas/UI/Settings/EditName/InputName 大厨", "call Canvas/UI SaveEditName");
        Assert.Equal("大厨", GD.playerName);
        Assert.Equal("大厨", PlayerPrefs.GetString("Name"));
        Assert.Equal("大厨", VivoOfflineSdkImp.RoleName);
        Assert.False(TestGame.Active("Canvas/UI/Settings/EditName"));

        TestGame.Run("call Canvas/UI EditNameOpen", "call Canvas/UI EditNameClose");
        Assert.False(TestGame.Active("Canvas/UI/Settings/EditName"));
        Assert.True(TestGame.Active("Canvas/UI/Settings"));

        TestGame.Run("call Canvas/UI SettingsClose", "call Canvas/Start PressRank");
        Assert.Equal("大厨", Text(ChangeName + "UserName"));
        TestGame.Run("type " + ChangeName + "InputName 王者", "call Canvas/UI SaveRankName");
        Assert.Equal("王者", GD.playerName);
        Assert.Equal("王者", PlayerPrefs.GetString("Name"));
        Assert.Equal("王者", Text(ChangeName + "InputName/Placeholder"));
        Assert.False(TestGame.Find(ChangeName + "Save").GetComponent<Button>().enabled);
        TestGame.Run("type " + ChangeName + "InputName 王");
        Assert.True(TestGame.Find(ChangeName + "Save").GetComponent<Button>().enabled);
    }

    [Fact]
    public void RankShowsDefaultNamePointAndWinListsAndCloses()
    {
        string save = Menu(null, null);
        TestGame.Run("call Canvas/Start PressRank");
        Assert.True(TestGame.Active("Canvas/UI/Rank/Background"));
        Assert.Equal("Unkown", Text(ChangeName + "UserName"));
        Assert.Equal("Unkown", PlayerPrefs.GetString("Name"));
        Assert.Equal("最高纪录：" + CurPoint(), Text(ChangeName + "CurData"));
        Assert.Equal(string.Join("|", Enumerable.Range(0, 3).Select(i => Row(i + 1, RankRow(i).name_Point_CN, RankRow(i).point))), Rows("PointScroll"));

        //积分 2000 (+50 解锁) 排在第二
        TestGame.Run("call Canvas/UI RankClose", "key P", "key P", "call Canvas/Start PressRank");
        Assert.Equal(2000, GD.Playerintegral);
        int cur = CurPoint();
        Assert.True(cur > RankRow(1).point && cur < RankRow(0).point);
        Assert.Equal("最高纪录：" + cur, Text(ChangeName + "CurData"));
        Assert.Equal(Row(1, RankRow(0).name_Point_CN, RankRow(0).point) + "|" + Row(2, "Unkown", cur) + "|"
            + Row(3, RankRow(1).name_Point_CN, RankRow(1).point), Rows("PointScroll"));

        TestGame.Run("call Canvas/UI ShowWinRank");
        Assert.False(TestGame.Active("Canvas/UI/Rank/Background/PointScroll"));
        Assert.True(TestGame.Find("Canvas/UI/Rank/Background/Win").GetComponent<Image>().enabled);
        Assert.False(TestGame.Find("Canvas/UI/Rank/Background/Point").GetComponent<Image>().enabled);
        Assert.Equal("最高纪录：0", Text(ChangeName + "CurData"));
        Assert.Equal(string.Join("|", Enumerable.Range(0, 3).Select(i => Row(i + 1, RankRow(i).name_Win_CN, RankRow(i).winCount))), Rows("WinScroll"));

        TestGame.Run("call Canvas/UI ShowPointRank");
        Assert.True(TestGame.Active("Canvas/UI/Rank/Background/PointScroll"));
        Assert.False(TestGame.Active("Canvas/UI/Rank/Background/WinScroll"));
        Assert.Equal("最高纪录：" + cur, Text(ChangeName + "CurData"));

        TestGame.Run("call Canvas/UI RankClose");
        Assert.False(TestGame.Active("Canvas/UI/Rank"));
        Assert.True(TestGame.Active("Canvas/Start"));
    }

    [Fact]
    public void EscapeAfterLoadingAsksVivoAndQuits()
    {
        Menu();
        Assert.False(Commands.Execute("key Escape", new StringWriter()));
        Assert.True(UnityHost.Engine.QuitRequested);
    }

    // ---- 它们依靠的规则与分支 ----

    [Fact]
    public void ExitAnswerOtherThanSuccessKeepsPlaying()
    {
        TestGame.Boot();
        TestGame.Run("call Canvas ExitResult cancel");
        Assert.True(Commands.Execute("wait 0.5", new StringWriter()));
        //加载界面上的 Escape 也能退出
        Assert.False(Commands.Execute("key Escape", new StringWriter()));
    }

    [Fact]
    public void SavedTextsComeBackAndEditReopensClean()
    {
        string save = Menu();
        TestGame.Run("call Canvas/Start PressSettings", "call Canvas/UI SettingsEdit", "type " + Edit + "502 输家唱歌", "call Canvas/UI SettingEditSave",
            "call Canvas/UI SettingsEditClose", "call Canvas/UI SettingsEdit");
        Assert.Equal("", TestGame.Find(Edit + "502").GetComponent<InputField>().text);
        Assert.Equal("输家唱歌", Text(Edit + "502/Placeholder"));
        Assert.True(TestGame.Find(Edit + "Save").GetComponent<Button>().enabled);

        Menu(save);
        Assert.Equal("输家唱歌", GD.m_Reward_Dic[502].description);
        Assert.Equal("小明", GD.playerName);
    }

    [Fact]
    public void RankRowsAreReusedWinnerPlacedAndRenameRedraws()
    {
        Menu(null, "甲");
        TestGame.Run("call Canvas/Start PressRank", "call Canvas/UI ShowWinRank", "call Canvas/UI RankClose", "call Canvas/Start PressRank", "call Canvas/UI ShowWinRank");
        Assert.Equal(3, TestGame.Find("Canvas/UI/Rank/Background/PointScroll").GetComponent<ScrollRect>().content.childCount);
        Assert.Equal(3, TestGame.Find("Canvas/UI/Rank/Background/WinScroll").GetComponent<ScrollRect>().content.childCount);

        //连胜等于最后一名: 上榜, 同分的排在前面的不动
        GD.maxInarow = RankRow(2).winCount;
        TestGame.Run("call Canvas/UI ShowWinRank");
        Assert.Equal(Row(3, RankRow(2).name_Win_CN, RankRow(2).winCount), Rows("WinScroll").Split('|')[2]);
        GD.maxInarow = RankRow(2).winCount + 1;
        TestGame.Run("call Canvas/UI ShowWinRank");
        Assert.Equal(Row(3, "甲", GD.maxInarow), Rows("WinScroll").Split('|')[2]);
        Assert.Equal("最高纪录：" + GD.maxInarow, Text(ChangeName + "CurData"));

        //改名后榜上的名字跟着变; 空名字不变
        TestGame.Run("type " + ChangeName + "InputName 乙", "call Canvas/UI SaveRankName");
        Assert.Equal(Row(3, "乙", GD.maxInarow), Rows("WinScroll").Split('|')[2]);
        TestGame.Run("type " + ChangeName + "InputName ", "call Canvas/UI SaveRankName");
        Assert.Equal("乙", GD.playerName);
    }
}
