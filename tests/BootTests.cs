// 第一次启动 (加载, 登录, 引导, 名字), 第二次启动, 登录失败, 跨天的存档
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>
/// Each test boots the game through TestGame, drives it with Run commands and reads the results
/// back from the scene, the saved prefs and the save folder.
/// </summary>
public class BootTests
{
    [Fact]
    public void FirstStartGoesFromLoadingThroughGuideToNameAndMenu()
    {
        // Boot gives the save folder, which the Login.txt check below reads. After boot the
        // loading bar already stands at 1 with the last stage text set but hidden, and
        // ChangeToStart shown.
        string save = TestGame.Boot();
        Assert.Equal(1f, Find("Canvas/Loading/Slider").GetComponent<Slider>().value);
        Assert.Equal("准备完毕,等待客人入座...", Text("Canvas/Loading/Text"));
        Assert.False(Active("Canvas/Loading/Text"));
        Assert.True(Active("Canvas/Loading/ChangeToStart"));
        //进度条前两段的文字
        Run("call Canvas/Loading SetProgress 0.3");
        // SetProgress 0.3 and 0.6, called by hand, replay the two earlier stages whose texts a
        // finished boot has already passed.
        Assert.Equal("正在准备食材...", Text("Canvas/Loading/Text"));
        Run("call Canvas/Loading SetProgress 0.6");
        Assert.Equal("正在铺设桌布...", Text("Canvas/Loading/Text"));

        Run("call Canvas/Loading changeToStart");
        // Six guide pages, Lead00 to Lead05: each must be showing before PressTouch moves on, and
        // the sixth press closes the guide.
        for (int step = 0; step < 6; step++)
        {
            Assert.True(Active("Canvas/Guide/Lead0" + step));
            Run("call Canvas/Guide PressTouch");
        }
        Assert.False(Active("Canvas/Guide"));
        Assert.True(Active("Canvas/Start"));
        Assert.True(Active("Canvas/UI/InputName"));
        // By the time the name input shows, the save folder's Login.txt holds 1.
        Assert.Equal("1", File.ReadAllText(Path.Combine(save, "Login.txt")));
        //新存档里是默认的筷子与人物
        Assert.Equal(1000, PlayerPrefs.GetInt("curUsingChop"));
        Assert.Equal(5000, PlayerPrefs.GetInt("curUsingAvatar"));
        Assert.Equal("0", Digits("Canvas/Start/Gold"));

        // The typed name keeps its inner space and is stored exactly as typed, both in the game
        // state and in the Name pref.
        Run("type Canvas/UI/InputName/Input/NameInput 小明 二", "call Canvas/UI PressInputNameConfirm");
        Assert.False(Active("Canvas/UI/InputName"));
        Assert.Equal("小明 二", GD.playerName);
        Assert.Equal("小明 二", PlayerPrefs.GetString("Name"));
    }

    //空名字存为默认名字; 第二次启动直接到主界面, 名字、金币、积分都在
    [Fact]
    public void SecondStartGoesStraightToTheMenuWithNameGoldAndPointsKept()
    {
        string save = Menu();
        Assert.Equal("路人甲", PlayerPrefs.GetString("Name"));
        // Debug key P adds 1000 gold and 1000 points (see DebugKeysPAndO); the second Menu call,
        // on the same save, must find them again.
        Run("key P");

        Menu(save);
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/Loading"));
        Assert.False(Active("Canvas/Guide"));
        Assert.False(Active("Canvas/UI"));
        Assert.Equal("路人甲", GD.playerName);
        Assert.Equal(1000, GD.PlayerGold);
        Assert.Equal(1000, GD.Playerintegral);
        Assert.Equal("1000", Digits("Canvas/Start/Gold"));
        Assert.Equal("1000", Digits("Canvas/Start/Point"));
    }

    [Fact]
    public void FailedSignInShowsTipsAndReturnClosesThem()
    {
        TestGame.Boot();
        // signin fail makes the next sign-in fail, so leaving the loading screen stops at the tips
        // instead of starting the guide.
        Run("signin fail", "call Canvas/Loading changeToStart");
        Assert.True(Active("Canvas/Loading/Tips"));
        Assert.Equal("登录失败", Text("Canvas/Loading/Tips/TipsAnima/TipsResult/TipsResultText"));
        Assert.False(Active("Canvas/Guide"));

        Run("call Canvas/Loading PrtessTipsReturn");
        Assert.False(Active("Canvas/Loading/Tips"));
        // Once the tips are closed, a successful sign-in lets the same call reach the guide.
        Run("signin success", "call Canvas/Loading changeToStart");
        Assert.True(Active("Canvas/Guide"));
    }

    [Fact]
    public void SaveFromAnotherDayKeepsProgressAndResetsDailyAds()
    {
        string save = Menu(null, "小明");
        Run("key P");
        // Day % 28 + 1 never equals today's day: 28 gives 1, 5 gives 6 and 31 gives 4. Together
        // with five used ads, this makes the save look like another day's.
        PlayerPrefs.SetInt("todayDate", DateTime.Now.Day % 28 + 1);
        PlayerPrefs.SetInt("dailyAdsCount", 5);

        TestGame.Boot(save);
        Assert.Equal("小明", GD.playerName);
        Assert.Equal(1000, GD.PlayerGold);
        Assert.Equal(1000, GD.Playerintegral);
        Assert.Equal(0, GD.dailyAdsCount);
        // The stored date is rewritten as today's yyyyMMdd read as one integer, no longer a day of
        // the month.
        Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), PlayerPrefs.GetInt("todayDate"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Glods"));
        Assert.Equal(1000, PlayerPrefs.GetInt("curUsingChop"));
        Assert.Equal(0, PlayerPrefs.GetInt("dailyAdsCount"));
    }
}
