// 设置 (音乐, 音效, 关于, 帮助), 惩罚文字, 名字, 排行榜, 退出游戏
using System.IO;
using System.Linq;
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>
/// Checks the menu's side screens by issuing commands to a started game and reading sprites, texts,
/// PlayerPrefs and files in the save folder. Several tests call Menu(save) again to restart on the
/// same save and confirm that what was written is read back at start-up. Rows and Row build the
/// same "place.name value" strings, so a whole rank list compares as one string. CurPoint
/// recomputes the score the rank screen should show from the game data.
/// </summary>
public class SettingsTests
{
    const string Edit = "Canvas/UI/Settings/Edit/";
    const string ChangeName = "Canvas/UI/Rank/Background/ChangeName/";

    static AudioSource MainTitle()
    {
        // The main-title source in AudioMgr's map, used to tell whether music is playing.
        return Find("Canvas").GetComponent<AudioMgr>().m_ConstSourceMap[MusicType.MainTitle];
    }

    static string Saved(string save, string file)
    {
        return File.ReadAllText(Path.Combine(save, file));
    }

    //排行榜一列: "名次.名字 分数", 以 | 分隔
    static string Rows(string scroll)
    {
        Transform content = Find("Canvas/UI/Rank/Background/" + scroll).GetComponent<ScrollRect>().content;
        // Joins each row's own text with its PointText child in child order, e.g. "2.Unkown 2050".
        return string.Join("|", Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i))
            .Select(row => row.GetComponent<Text>().text + " " + row.Find("PointText").GetComponent<Text>().text));
    }

    static string Row(int place, string name, int value)
    {
        return place + "." + name + " " + value;
    }

    static Rank RankRow(int index)
    {
        // Rank rows are stored from key 300 up, so index 0 is the top row.
        return GD.m_Rank_Dic[300 + index];
    }

    //GetCurPoint: 积分 + 每个解锁的食物与人物 10 (存档里没有升级)
    static int CurPoint()
    {
        // Example: an integral of 2000 with five unlocked foods and characters in all gives 2050.
        return GD.Playerintegral + 10 * GD.m_Food_Dic.Values.Count(f => f.unlock) + 10 * GD.m_AI_Dic.Values.Count(a => a.unlock);
    }

    [Fact]
    public void SettingsToggleMusicAndEffectsKeptOverRestartAboutHelpAndClose()
    {
        string save = Menu();
        Assert.True(MainTitle().isPlaying);
        Run("call Canvas/Start PressSettings");
        Assert.True(Active("Canvas/UI/Settings/Background"));
        Assert.Equal("btn_yinyue0", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao0", Sprite("Canvas/UI/Settings/Background/SoundEffects"));

        Run("call Canvas/UI MusicBtn", "call Canvas/UI SoundEffectsBtn");
        Assert.False(MainTitle().isPlaying);
        Assert.Equal("btn_yinyue1", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao1", Sprite("Canvas/UI/Settings/Background/SoundEffects"));
        // Each toggle is written at once as "0" to its own file, before any restart.
        Assert.Equal("0", Saved(save, "Music.txt"));
        Assert.Equal("0", Saved(save, "Loud.txt"));

        //再次启动: 音乐关着, 音效关着; 再按一次音乐又响
        Menu(save);
        // Restarting on the same save brings both settings back off: title music silent and m_Loud
        // at 0.
        Assert.False(MainTitle().isPlaying);
        Assert.Equal(0, Find("Canvas").GetComponent<AudioMgr>().m_Loud);
        Run("call Canvas/Start PressSettings");
        Assert.Equal("btn_yinyue1", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("btn_yinxiao1", Sprite("Canvas/UI/Settings/Background/SoundEffects"));
        // One frame after MusicBtn is enough for the title music to be playing again.
        Run("call Canvas/UI MusicBtn", "wait 1");
        Assert.True(MainTitle().isPlaying);
        Assert.Equal("btn_yinyue0", Sprite("Canvas/UI/Settings/Background/Music"));
        Assert.Equal("1", Saved(save, "Music.txt"));

        Run("call Canvas/UI SettingsAbout");
        Assert.True(Active("Canvas/UI/Settings/Staff"));
        Run("call Canvas/UI SettingsAboutClose");
        Assert.False(Active("Canvas/UI/Settings/Staff"));

        //帮助: 引导再来一遍, 结束时只隐藏自己
        Run("call Canvas/UI SettingsHelp");
        Assert.True(Active("Canvas/Guide/Lead00"));
        // Guide becomes the last child of Canvas, which Unity UI draws on top of the rest.
        Assert.Equal(Find("Canvas").childCount - 1, Find("Canvas/Guide").GetSiblingIndex());
        // Six taps take the guide to its end.
        for (int i = 0; i < 6; i++)
        {
            Run("call Canvas/Guide PressTouch");
        }
        Assert.False(Active("Canvas/Guide"));
        // Finishing from Settings leaves the name prompt closed and Settings open.
        Assert.False(Active("Canvas/UI/InputName"));
        Assert.True(Active("Canvas/UI/Settings"));

        Run("call Canvas/UI SettingsClose");
        Assert.False(Active("Canvas/UI/Settings"));
        Assert.True(Active("Canvas/UI"));
        Assert.True(Active("Canvas/Start"));
    }

    //改过的与没改的都存下, 重新打开时显示新的, 双人骰子从中抽, 下次启动读回
    [Fact]
    public void PunishmentTextsEditSaveAndDrawnByTheDice()
    {
        string save = Menu();
        string[] old = Enumerable.Range(500, 6).Select(id => GD.m_Reward_Dic[id].description).ToArray();
        Run("call Canvas/Start PressSettings", "call Canvas/UI SettingsEdit");
        Assert.True(Active("Canvas/UI/Settings/Edit"));
        for (int i = 0; i < 6; i++)
        {
            // The placeholders show the current texts of rewards 500 to 505, in order.
            Assert.Equal(old[i], Text(Edit + (500 + i) + "/Placeholder"));
        }

        Run("type " + Edit + "501 输家跳一支舞", "type " + Edit + "503 输家给大家表演一个很长很长的节目", "call Canvas/UI SettingEditSave");
        Assert.Equal("输家跳一支舞", PlayerPrefs.GetString("rewardInfo501"));
        Assert.Equal("输家给大家表演一个很长很长的节目", PlayerPrefs.GetString("rewardInfo503"));
        // Untouched fields are saved too, keeping their old texts.
        Assert.Equal(old[0], PlayerPrefs.GetString("rewardInfo500"));
        Assert.Equal(old[5], PlayerPrefs.GetString("rewardInfo505"));
        Assert.Equal("输家跳一支舞", Text(Edit + "501/Placeholder"));
        // The 16-character text is cut to its first nine characters plus "...", while the
        // 6-character one shows whole.
        Assert.Equal("输家给大家表演一个...", Text(Edit + "503/Placeholder"));
        Assert.Equal("", Find(Edit + "501").GetComponent<InputField>().text);
        Button saveButton = Find(Edit + "Save").GetComponent<Button>();
        // After saving, the inputs are emptied and Save is disabled, showing its Saved sprite,
        // until a field changes.
        Assert.False(saveButton.enabled);
        Assert.Equal("Saved", Sprite(Edit + "Save"));

        //改动一个输入框, 保存又能按
        Run("type " + Edit + "504 x");
        Assert.True(saveButton.enabled);
        Assert.Equal("Save", Sprite(Edit + "Save"));
        Run("call Canvas/UI SettingsEditClose");
        Assert.False(Active("Canvas/UI/Settings/Edit"));

        string[] mine = { "甲", "乙", "丙", "丁", "戊", "己" };
        Run("call Canvas/UI SettingsEdit");
        Assert.Equal("输家跳一支舞", Text(Edit + "501/Placeholder"));
        for (int i = 0; i < 6; i++)
        {
            Run("type " + Edit + (500 + i) + " " + mine[i]);
        }
        Run("call Canvas/UI SettingEditSave", "call Canvas/UI SettingsEditClose", "call Canvas/UI SettingsClose");
        // A dice roll right after saving must draw from the six new texts.
        Run("call Canvas/UI ShowDice", "call Canvas/UI PressDice", "wait 2");
        Assert.Contains(Find("Canvas/UI/Dice/DiceInput").GetComponent<InputField>().text, mine);

        Menu(save);
        // Reloading the save reads all six texts back into the reward table.
        Assert.Equal(mine, Enumerable.Range(500, 6).Select(id => GD.m_Reward_Dic[id].description));
    }

    //设置里改名 (空名字不变), 排行榜里改名 (空名字不变)
    [Fact]
    public void NamesChangeInSettingsAndInRank()
    {
        Menu(null, "小明");
        Run("call Canvas/Start PressSettings", "call Canvas/UI EditNameOpen");
        Assert.True(Active("Canvas/UI/Settings/EditName"));
        // Saving an empty input keeps the old name and leaves the dialog open.
        Run("call Canvas/UI SaveEditName");
        Assert.Equal("小明", GD.playerName);
        Assert.True(Active("Canvas/UI/Settings/EditName"));

        Run("type Canvas/UI/Settings/EditName/InputName 大厨", "call Canvas/UI SaveEditName");
        Assert.Equal("大厨", GD.playerName);
        Assert.Equal("大厨", PlayerPrefs.GetString("Name"));
        // A new name goes to playerName, PlayerPrefs "Name" and the SDK's RoleName alike.
        Assert.Equal("大厨", VivoOfflineSdkImp.RoleName);
        Assert.False(Active("Canvas/UI/Settings/EditName"));

        Run("call Canvas/UI EditNameOpen", "call Canvas/UI EditNameClose");
        Assert.False(Active("Canvas/UI/Settings/EditName"));
        Assert.True(Active("Canvas/UI/Settings"));

        // An empty input on the rank screen also keeps the name.
        Run("call Canvas/UI SettingsClose", "call Canvas/Start PressRank", "call Canvas/UI SaveRankName");
        Assert.Equal("大厨", Text(ChangeName + "UserName"));
        Assert.Equal("大厨", GD.playerName);
        Run("type " + ChangeName + "InputName 王者", "call Canvas/UI SaveRankName");
        Assert.Equal("王者", GD.playerName);
        Assert.Equal("王者", PlayerPrefs.GetString("Name"));
        // After saving, the placeholder shows the new name and Save stays disabled until the input
        // changes.
        Assert.Equal("王者", Text(ChangeName + "InputName/Placeholder"));
        Button rankSave = Find(ChangeName + "Save").GetComponent<Button>();
        Assert.False(rankSave.enabled);
        Run("type " + ChangeName + "InputName 王");
        Assert.True(rankSave.enabled);
    }

    //空名字变成 "Unkown" 并存下; 积分榜与连胜榜, 玩家够格时排进去 (行重复使用), 改名时重画
    [Fact]
    public void RankShowsDefaultNamePointAndWinListsAndCloses()
    {
        Menu(null, null);
        Run("call Canvas/Start PressRank");
        Assert.True(Active("Canvas/UI/Rank/Background"));
        // On a new save with no name, the rank screen shows and stores Unkown.
        Assert.Equal("Unkown", Text(ChangeName + "UserName"));
        Assert.Equal("Unkown", PlayerPrefs.GetString("Name"));
        int cur = CurPoint();
        Assert.Equal("最高纪录：" + cur, Text(ChangeName + "CurData"));
        // Before any points, the list is just the first three table rows.
        Assert.Equal(string.Join("|", Enumerable.Range(0, 3).Select(i => Row(i + 1, RankRow(i).name_Point_CN, RankRow(i).point))), Rows("PointScroll"));

        //积分 2000 (+50 解锁) 排在第二
        Run("call Canvas/UI RankClose", "key P", "key P", "call Canvas/Start PressRank");
        cur = CurPoint();
        Assert.Equal(2000, GD.Playerintegral);
        Assert.True(cur > RankRow(1).point && cur < RankRow(0).point);
        Assert.Equal("最高纪录：" + cur, Text(ChangeName + "CurData"));
        // The player takes place 2 and the old second row moves to 3. The list keeps only three
        // rows, so the old third row drops out.
        Assert.Equal(Row(1, RankRow(0).name_Point_CN, RankRow(0).point) + "|" + Row(2, "Unkown", cur) + "|"
            + Row(3, RankRow(1).name_Point_CN, RankRow(1).point), Rows("PointScroll"));

        Run("call Canvas/UI ShowWinRank");
        Assert.False(Active("Canvas/UI/Rank/Background/PointScroll"));
        Assert.True(Find("Canvas/UI/Rank/Background/Win").GetComponent<Image>().enabled);
        Assert.False(Find("Canvas/UI/Rank/Background/Point").GetComponent<Image>().enabled);
        // On the win tab the record reads 0 on a new save.
        Assert.Equal("最高纪录：0", Text(ChangeName + "CurData"));
        Assert.Equal(string.Join("|", Enumerable.Range(0, 3).Select(i => Row(i + 1, RankRow(i).name_Win_CN, RankRow(i).winCount))), Rows("WinScroll"));
        // One more than the third row's count puts the player in third place.
        GD.maxInarow = RankRow(2).winCount + 1;
        Run("call Canvas/UI ShowWinRank", "type " + ChangeName + "InputName 乙", "call Canvas/UI SaveRankName");
        Assert.Equal(Row(3, "乙", GD.maxInarow), Rows("WinScroll").Split('|')[2]);
        // Showing the list again reuses its three rows instead of adding more.
        Assert.Equal(3, Find("Canvas/UI/Rank/Background/WinScroll").GetComponent<ScrollRect>().content.childCount);

        Run("call Canvas/UI ShowPointRank");
        Assert.True(Active("Canvas/UI/Rank/Background/PointScroll"));
        Assert.False(Active("Canvas/UI/Rank/Background/WinScroll"));
        Assert.Equal("最高纪录：" + cur, Text(ChangeName + "CurData"));
        // The rename reaches the point list too, still at place 2.
        Assert.Equal(Row(2, "乙", cur), Rows("PointScroll").Split('|')[1]);

        Run("call Canvas/UI RankClose");
        Assert.False(Active("Canvas/UI/Rank"));
        Assert.True(Active("Canvas/Start"));
    }

    //vivo 的退出回答: 不是 success 时照玩, success 时退出 (play/ 结束)
    [Fact]
    public void EscapeAfterLoadingAsksVivoAndQuits()
    {
        TestGame.Boot();
        Run("call Canvas ExitResult cancel");
        // After a cancel answer the game keeps running, so waiting half a second still returns
        // true.
        Assert.True(Commands.Execute("wait 0.5", new StringWriter()));
        // Escape now ends play, so Execute returns false and a quit is requested.
        Assert.False(Commands.Execute("key Escape", new StringWriter()));
        Assert.True(UnityHost.Engine.QuitRequested);
    }
}
