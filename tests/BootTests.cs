// issue 3 §4: 第一次启动 (加载, 登录, 引导, 名字), 第二次启动, 登录失败, 跨天的存档
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
    const string NameInput = "type Canvas/UI/InputName/Input/NameInput ";

    //这些启动的步骤里不应有任何错误
    static void Run(params string[] commands)
    {
        Assert.DoesNotContain("error:", TestGame.Run(commands));
    }

    static string FirstStart(string name)
    {
        string save = TestGame.Boot();
        Run("call Canvas/Loading changeToStart");
        for (int i = 0; i < 6; i++)
        {
            Run("call Canvas/Guide PressTouch");
        }
        Run(NameInput + name, "call Canvas/UI PressInputNameConfirm");
        return save;
    }

    static string Digit(string path)
    {
        Transform digit = TestGame.Find(path);
        return digit.gameObject.activeSelf ? digit.GetComponent<Image>().sprite.name : "-";
    }

    [Fact]
    public void FirstStartGoesFromLoadingThroughGuideToNameAndMenu()
    {
        string save = TestGame.Boot();
        Assert.Equal(1f, TestGame.Find("Canvas/Loading/Slider").GetComponent<Slider>().value);
        Assert.Equal("准备完毕,等待客人入座...", TestGame.Find("Canvas/Loading/Text").GetComponent<Text>().text);
        Assert.False(TestGame.Active("Canvas/Loading/Text"));
        Assert.True(TestGame.Active("Canvas/Loading/ChangeToStart"));

        Run("call Canvas/Loading changeToStart");
        for (int step = 0; step < 6; step++)
        {
            Assert.True(TestGame.Active("Canvas/Guide/Lead0" + step));
            Run("call Canvas/Guide PressTouch");
        }
        Assert.False(TestGame.Active("Canvas/Guide"));
        Assert.True(TestGame.Active("Canvas/Start"));
        Assert.True(TestGame.Active("Canvas/UI/InputName"));
        Assert.Equal("1", File.ReadAllText(Path.Combine(save, "Login.txt")));
        //新存档里是默认的筷子与人物
        Assert.Equal(1000, PlayerPrefs.GetInt("curUsingChop"));
        Assert.Equal(5000, PlayerPrefs.GetInt("curUsingAvatar"));
        Assert.Equal("img_0", Digit("Canvas/Start/Gold/Image0"));
        Assert.Equal("-", Digit("Canvas/Start/Gold/Image1"));

        Run(NameInput + "小明 二", "call Canvas/UI PressInputNameConfirm");
        Assert.False(TestGame.Active("Canvas/UI/InputName"));
        Assert.Equal("小明 二", GlobalData.Instance.playerName);
        Assert.Equal("小明 二", PlayerPrefs.GetString("Name"));

        //P: 金币和积分各加 1000, 按位显示
        Run("key P");
        Assert.Equal("img_0 img_0 img_0 img_1 -", string.Join(" ", Digit("Canvas/Start/Gold/Image0"), Digit("Canvas/Start/Gold/Image1"),
            Digit("Canvas/Start/Gold/Image2"), Digit("Canvas/Start/Gold/Image3"), Digit("Canvas/Start/Gold/Image4")));
        Assert.Equal("img_1", Digit("Canvas/Start/Point/Image3"));
    }

    [Fact]
    public void EmptyNameSavesTheDefaultName()
    {
        FirstStart("");
        Assert.Equal("路人甲", PlayerPrefs.GetString("Name"));
        Assert.False(TestGame.Active("Canvas/UI/InputName"));
    }

    [Fact]
    public void SecondStartGoesStraightToTheMenuWithNameGoldAndPointsKept()
    {
        string save = FirstStart("小明");
        Run("key P");

        TestGame.Boot(save);
        Run("call Canvas/Loading changeToStart");
        Assert.True(TestGame.Active("Canvas/Start"));
        Assert.False(TestGame.Active("Canvas/Loading"));
        Assert.False(TestGame.Active("Canvas/Guide"));
        Assert.False(TestGame.Active("Canvas/UI"));
        Assert.Equal("小明", GlobalData.Instance.playerName);
        Assert.Equal(1000, GlobalData.Instance.PlayerGold);
        Assert.Equal(1000, GlobalData.Instance.Playerintegral);
        Assert.Equal("img_1", Digit("Canvas/Start/Gold/Image3"));
        Assert.Equal("img_1", Digit("Canvas/Start/Point/Image3"));
    }

    [Fact]
    public void FailedSignInShowsTipsAndReturnClosesThem()
    {
        TestGame.Boot();
        Run("signin fail", "call Canvas/Loading changeToStart");
        Assert.True(TestGame.Active("Canvas/Loading/Tips"));
        Assert.Equal("登录失败", TestGame.Find("Canvas/Loading/Tips/TipsAnima/TipsResult/TipsResultText").GetComponent<Text>().text);
        Assert.False(TestGame.Active("Canvas/Guide"));

        Run("call Canvas/Loading PrtessTipsReturn");
        Assert.False(TestGame.Active("Canvas/Loading/Tips"));
        Run("signin success", "call Canvas/Loading changeToStart");
        Assert.True(TestGame.Active("Canvas/Guide"));
    }

    [Fact]
    public void SaveFromAnotherDayKeepsProgressAndResetsDailyAds()
    {
        string save = FirstStart("小明");
        Run("key P");
        PlayerPrefs.SetInt("todayDate", DateTime.Now.Day % 28 + 1);
        PlayerPrefs.SetInt("dailyAdsCount", 5);

        TestGame.Boot(save);
        Assert.Equal("小明", GlobalData.Instance.playerName);
        Assert.Equal(1000, GlobalData.Instance.PlayerGold);
        Assert.Equal(1000, GlobalData.Instance.Playerintegral);
        Assert.Equal(0, GlobalData.Instance.dailyAdsCount);
        Assert.False(GlobalData.Instance.isDailyAds);
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("todayDate"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Glods"));
        Assert.Equal(1000, PlayerPrefs.GetInt("curUsingChop"));
        Assert.Equal(0, PlayerPrefs.GetInt("dailyAdsCount"));
    }
}
