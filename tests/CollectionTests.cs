// issue 4: 四个收藏界面 (浏览, 金币解锁, 积分解锁, 使用, 广告) 与调试键 P / O
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CollectionTests
{
    const string Start = "Canvas/Start";

    static GlobalData GD { get { return GlobalData.Instance; } }

    //新存档, 登录, 走完引导, 停在主界面
    static string Menu()
    {
        string save = TestGame.Boot();
        TestGame.Run("call Canvas/Loading changeToStart");
        for (int i = 0; i < 6; i++)
        {
            TestGame.Run("call Canvas/Guide PressTouch");
        }
        return save;
    }

    static string Item(string collection, int id)
    {
        return Start + "/" + collection + "/MainScroll/Viewport/Content/" + id;
    }

    static string Text(string path)
    {
        return TestGame.Find(path).GetComponent<Text>().text;
    }

    //主界面金币或积分的数字 (高位在前)
    static string Digits(string panel)
    {
        string s = "";
        for (int i = 4; i >= 0; i--)
        {
            Transform digit = TestGame.Find(Start + "/" + panel + "/Image" + i);
            if (digit.gameObject.activeSelf)
            {
                string name = digit.GetComponent<Image>().sprite.name;
                s += name.Substring(name.Length - 1);
            }
        }
        return s;
    }

    static void Open(string collection)
    {
        TestGame.Run("call " + Start + " Press" + collection);
    }

    static string Ads(string collection)
    {
        return Text(Start + "/" + collection + "/ViewAds/AdsAnima/AdsResult/AdsResultText");
    }

    static readonly Color Locked = new Color32(90, 90, 90, 200);

    // 1. 浏览: 名字或 "???", 锁定变灰, 标记; 点项目打开介绍, 关闭, 返回主界面
    [Fact]
    public void BrowseShowsItemsIntroAndReturns()
    {
        Menu();
        GD.m_Food_Dic[10001].food_Level = 2;
        string[] names = { "Menus", "Theme", "Rival", "Chopsticks" };
        int[] counts = { 23, 3, 12, 8 };
        for (int c = 0; c < names.Length; c++)
        {
            Open(names[c]);
            Assert.True(TestGame.Active(Start + "/" + names[c]));
            Assert.False(TestGame.Active(Start + "/StartInterface/Buttons"));
            Assert.Equal(counts[c], TestGame.Find(Start + "/" + names[c] + "/MainScroll/Viewport/Content").childCount);
        }
        Assert.Equal("肥牛", Text(Item("Menus", 10000) + "/Text"));
        Assert.True(TestGame.Find(Item("Menus", 10000)).CompareTag("True"));
        Assert.True(TestGame.Active(Item("Menus", 10001) + "/Rare2"));
        Assert.False(TestGame.Active(Item("Menus", 10000) + "/Rare1"));
        Assert.Equal("???", Text(Item("Menus", 10010) + "/Text"));
        Assert.True(TestGame.Find(Item("Menus", 10010)).CompareTag("False"));
        Assert.Equal(Locked, TestGame.Find(Item("Menus", 10010) + "/BtnImage").GetComponent<Image>().color);
        Assert.Equal("???", Text(Item("Theme", 101) + "/Text"));
        Assert.Equal("100", Text(Item("Theme", 101) + "/PointText"));
        Assert.Equal("药膳锅", Text(Item("Theme", 100) + "/Text"));
        Assert.True(TestGame.Active(Item("Rival", 5000) + "/Using"));
        Assert.Equal("可解锁", Text(Item("Rival", 5011) + "/Text"));
        Assert.True(TestGame.Active(Item("Rival", 5011) + "/AdsIcon"));
        Assert.True(TestGame.Active(Item("Rival", 5011) + "/New"));
        Assert.Equal(Locked, TestGame.Find(Item("Chopsticks", 1003) + "/Image/BtnImage").GetComponent<Image>().color);
        Assert.True(TestGame.Active(Item("Chopsticks", 1004) + "/AdsIcon"));
        Assert.True(TestGame.Active(Item("Chopsticks", 1000) + "/Using"));

        TestGame.Run("click " + Item("Menus", 10000));
        Assert.True(TestGame.Active(Start + "/Menus/Intro"));
        Assert.Equal("肥牛", Text(Start + "/Menus/Intro/Background/TitleText"));
        Assert.StartsWith("鲜嫩多汁", Text(Start + "/Menus/Intro/Background/IntroText"));
        TestGame.Run("call " + Start + "/Menus IntroImageChange");
        Assert.Equal("100001", TestGame.Find(Start + "/Menus/Intro/Background/IntroImage").GetComponent<Image>().sprite.name);
        TestGame.Run("call " + Start + "/Menus PressInfoClose");
        Assert.False(TestGame.Active(Start + "/Menus/Intro"));
        TestGame.Run("click " + Item("Rival", 5002));
        Assert.Equal("???", Text(Start + "/Rival/Intro/Background/TitleText"));
        Assert.True(TestGame.Active(Start + "/Rival/Intro/Background/Unlock"));
        Assert.False(TestGame.Active(Start + "/Rival/Intro/Background/Use"));

        foreach (string name in names)
        {
            TestGame.Run("call " + Start + " Press" + name + "Return");
            Assert.False(TestGame.Active(Start + "/" + name));
        }
        Assert.True(TestGame.Active(Start + "/StartInterface/Buttons"));
        Assert.True(TestGame.Active(Start + "/StartInterface/VerText"));
    }

    // 2. 金币解锁: 扣掉表里的价格, 存档, 数字, 解锁窗口; 金币不够时看广告; 取消不变; 角色条件未达成时显示进度
    [Fact]
    public void UnlockWithGoldTakesThePriceAndSaves()
    {
        Menu();
        GD.PlayerGold = 650;
        Open("Theme");
        TestGame.Run("click " + Item("Theme", 101));
        Assert.True(TestGame.Active(Start + "/Theme/Unlock"));
        Assert.Equal("500", Text(Start + "/Theme/Unlock/Background/UnlockGoldText"));
        TestGame.Run("call " + Start + "/Theme PressUnlockCancel");
        Assert.False(TestGame.Active(Start + "/Theme/Unlock"));
        Assert.Equal(650, GD.PlayerGold);
        Assert.False(GD.m_Title_Dic[101].unlock);

        TestGame.Run("click " + Item("Theme", 101), "call " + Start + "/Theme PressUnlockConfirm");
        Assert.Equal(150, GD.PlayerGold);
        Assert.Equal(150, PlayerPrefs.GetInt("Glods"));
        Assert.Equal("110", PlayerPrefs.GetString("Titles"));
        Assert.Equal("150", Digits("Gold"));
        Assert.Equal("清汤锅", Text(Item("Theme", 101) + "/Text"));
        Assert.True(TestGame.Find(Item("Theme", 101)).CompareTag("True"));
        Assert.False(TestGame.Active(Start + "/Theme/Unlock"));
        string window = Start + "/Theme/CollectionUnlock(Clone)";
        Assert.Equal("清汤锅", Text(window + "/TitleText"));
        TestGame.Run("call " + window + " WindowClose");
        Assert.Null(Commands.Find(window));

        //金币不够: 改为看广告 (失败时什么都不给)
        TestGame.Run("click " + Item("Theme", 102), "ad fail", "call " + Start + "/Theme PressUnlockConfirm");
        Assert.Equal("jinbi", ADUtil.LastType);
        Assert.Equal("广告播放失败!", Ads("Theme"));
        Assert.Equal(150, GD.PlayerGold);
        Assert.False(GD.m_Title_Dic[102].unlock);

        //角色: 条件未达成时只显示进度
        Open("Rival");
        TestGame.Run("click " + Item("Rival", 5001), "call " + Start + "/Rival IntroUnlockBtn");
        Assert.True(TestGame.Active(Start + "/Rival/Unlock/Background/LockFrame"));
        Assert.False(TestGame.Active(Start + "/Rival/Unlock/Background/Confirm"));
        Assert.Equal("0/50", Text(Start + "/Rival/Unlock/Background/LockFrame/UnlockText"));
        TestGame.Run("call " + Start + "/Rival PressUnlockCancel", "call " + Start + "/Rival PressInfoClose");
        TestGame.Run("click " + Item("Rival", 5003), "call " + Start + "/Rival IntroUnlockBtn");
        Assert.Equal("0/10", Text(Start + "/Rival/Unlock/Background/LockFrame/UnlockText"));
        Assert.Equal("100030", TestGame.Find(Start + "/Rival/Unlock/Background/LockFrame/Image").GetComponent<Image>().sprite.name);
    }

    // 3. 积分解锁: 打开菜单和主题时, 积分够的食物与主题自动解锁并存档
    [Fact]
    public void PointsUnlockFoodsAndThemesOnOpening()
    {
        Menu();
        GD.Playerintegral = 100;
        Open("Menus");
        Open("Theme");
        Assert.Equal("清汤锅", Text(Item("Theme", 101) + "/Text"));
        Assert.Equal("???", Text(Item("Theme", 102) + "/Text"));
        Assert.Equal("110", PlayerPrefs.GetString("Titles"));
        Assert.True(GD.m_Food_Dic[10004].unlock);
        Assert.Equal("豆腐", Text(Item("Menus", 10004) + "/Text"));
        Assert.StartsWith("11111", PlayerPrefs.GetString("Foods"));
        Assert.Equal(0, GD.PlayerGold);
    }

    // 4. 使用: 已解锁的角色或筷子点 Use, 存档, Using 标记移过去
    [Fact]
    public void UseEquipsAndMovesTheUsingMarker()
    {
        Menu();
        GD.m_Chop_Dic[1002].unlock = true;
        GD.m_AI_Dic[5000 + 4].unlock = true;
        Open("Chopsticks");
        TestGame.Run("click " + Item("Chopsticks", 1002));
        Assert.True(TestGame.Find(Start + "/Chopsticks/Intro/Background/Use").GetComponent<Button>().enabled);
        TestGame.Run("click " + Start + "/Chopsticks/Intro/Background/Use");
        Assert.Equal(1002, GD.curUsingChop);
        Assert.Equal(1002, PlayerPrefs.GetInt("curUsingChop"));
        Assert.True(TestGame.Active(Item("Chopsticks", 1002) + "/Using"));
        Assert.False(TestGame.Active(Item("Chopsticks", 1000) + "/Using"));
        Assert.False(TestGame.Find(Start + "/Chopsticks/Intro/Background/Use").GetComponent<Button>().enabled);
        Assert.Equal("btn_shiyong1", TestGame.Find(Start + "/Chopsticks/Intro/Background/Use").GetComponent<Image>().sprite.name);

        Open("Rival");
        TestGame.Run("click " + Item("Rival", 5004), "click " + Start + "/Rival/Intro/Background/Use");
        Assert.Equal(5004, GD.curUsingAvatar);
        Assert.Equal(5004, PlayerPrefs.GetInt("curUsingAvatar"));
        Assert.True(TestGame.Active(Item("Rival", 5004) + "/Using"));
        Assert.False(TestGame.Active(Item("Rival", 5000) + "/Using"));

        //重新打开: 标记仍在新的那一项
        TestGame.Run("call " + Start + "/Rival PressInfoClose", "call " + Start + " PressRivalReturn");
        Open("Rival");
        Assert.True(TestGame.Active(Item("Rival", 5004) + "/Using"));
        Assert.False(TestGame.Active(Item("Rival", 5000) + "/Using"));
    }

    // 5. 广告: 主界面与收藏界面得 AD_gold, 计数, 五次后显示上限; 失败或跳过什么都不给; 5011 与 1004 免费解锁
    [Fact]
    public void RewardedAdsGiveGoldUpToFiveADayAndUnlock5011And1004()
    {
        Menu();
        int adGold = GD.m_SettingInfo.AD_gold;
        Assert.True(adGold > 0);
        TestGame.Run("call " + Start + " OpenViewAdsResult", "call " + Start + " PressStartViewAds");
        Assert.Equal(adGold, GD.PlayerGold);
        Assert.Equal(1, PlayerPrefs.GetInt("dailyAdsCount"));
        Assert.Equal(string.Format("获得{0}金币\n剩余获取次数:4次", adGold), Text(Start + "/ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal(adGold.ToString(), Digits("Gold"));
        TestGame.Run("call " + Start + " PrtessAdsResultReturn");
        Assert.False(TestGame.Active(Start + "/ViewAds"));

        TestGame.Run("ad skip", "call " + Start + " OpenViewAdsResult", "call " + Start + " PressStartViewAds");
        Assert.Equal("广告未播放完成，获取奖励失败", Text(Start + "/ViewAds/AdsAnima/AdsResult/AdsResultText"));
        TestGame.Run("ad fail", "call " + Start + " PressStartViewAds");
        Assert.Equal("广告播放失败!", Text(Start + "/ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal(adGold, GD.PlayerGold);
        Assert.Equal(1, GD.dailyAdsCount);
        TestGame.Run("call " + Start + " PressStartViewAdsReturn", "ad success");

        //收藏界面里的金币广告 (金币不够时)
        Open("Chopsticks");
        TestGame.Run("click " + Item("Chopsticks", 1007), "call " + Start + "/Chopsticks IntroUnlockBtn", "call " + Start + "/Chopsticks PressUnlockConfirm");
        Assert.Equal(2 * adGold, GD.PlayerGold);
        Assert.StartsWith("获得", Ads("Chopsticks"));
        TestGame.Run("call " + Start + "/Chopsticks PrtessAdsResultReturn", "call " + Start + "/Chopsticks PressUnlockCancel");
        Assert.False(TestGame.Active(Start + "/Chopsticks/ViewAds"));

        //1004: 广告提示, 成功后解锁, 不花金币
        TestGame.Run("call " + Start + "/Chopsticks PressInfoClose", "click " + Item("Chopsticks", 1004));
        Assert.Equal("免费", Text(Start + "/Chopsticks/Intro/Background/PointText"));
        TestGame.Run("call " + Start + "/Chopsticks IntroUnlockBtn");
        Assert.Equal("观看一段视频即可解锁", Text(Start + "/Chopsticks/ViewAds/AdsAnima/Background/AdsText"));
        TestGame.Run("call " + Start + "/Chopsticks CollectionViewAds");
        Assert.Equal("kuaizi", ADUtil.LastType);
        Assert.True(GD.m_Chop_Dic[1004].unlock);
        Assert.Equal("10001000", PlayerPrefs.GetString("Chops"));
        Assert.Equal("成功解锁筷子", Ads("Chopsticks"));
        Assert.False(TestGame.Active(Item("Chopsticks", 1004) + "/AdsIcon"));
        Assert.Equal(2 * adGold, GD.PlayerGold);
        TestGame.Run("call " + Start + "/Chopsticks PrtessAdsResultReturn", "call " + Start + "/Chopsticks/CollectionUnlock(Clone) WindowClose");
        Assert.False(TestGame.Find(Start + "/Chopsticks").GetComponent<CollectionCtrl>().isAds_1004);

        //5011
        Open("Rival");
        TestGame.Run("click " + Item("Rival", 5011), "call " + Start + "/Rival IntroUnlockBtn", "call " + Start + "/Rival CollectionViewAds");
        Assert.Equal("renwu", ADUtil.LastType);
        Assert.True(GD.m_AI_Dic[5011].unlock);
        Assert.Equal("100000000001", PlayerPrefs.GetString("AIs"));
        Assert.Equal("成功解锁人物", Ads("Rival"));
        Assert.Equal("神秘食客", Text(Item("Rival", 5011) + "/Text"));
        Assert.Equal(2 * adGold, GD.PlayerGold);
        TestGame.Run("call " + Start + "/Rival PrtessAdsResultReturn", "call " + Start + "/Rival/CollectionUnlock(Clone) WindowClose",
            "call " + Start + " PressRivalReturn");

        //第 3..5 次, 然后上限
        for (int i = 3; i <= 5; i++)
        {
            TestGame.Run("call " + Start + " OpenViewAdsResult", "call " + Start + " PressStartViewAds", "call " + Start + " PrtessAdsResultReturn");
        }
        Assert.Equal(5 * adGold, GD.PlayerGold);
        Assert.True(GD.isDailyAds);
        TestGame.Run("call " + Start + " OpenViewAdsResult", "call " + Start + " PressStartViewAds");
        Assert.Equal("今日广告获取金币已达上限\n请明日再尝试!", Text(Start + "/ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal(5 * adGold, GD.PlayerGold);
        Assert.Equal(5, PlayerPrefs.GetInt("dailyAdsCount"));
    }

    // 6. 调试键: P 加 1000 金币和积分, 各食物 +10; O 让金币变成 1; 数字跟着变
    [Fact]
    public void DebugKeysPAndO()
    {
        Menu();
        TestGame.Run("key P");
        Assert.Equal(1000, GD.PlayerGold);
        Assert.Equal(1000, GD.Playerintegral);
        Assert.Equal(10, GD.m_Food_Dic[10022].food_TotalCount);
        Assert.Equal(0, GD.m_Food_Dic[10023].food_TotalCount);
        Assert.Equal("1000", Digits("Gold"));
        Assert.Equal("1000", Digits("Point"));
        TestGame.Run("key O");
        Assert.Equal(1, GD.PlayerGold);
        Assert.Equal(1, PlayerPrefs.GetInt("Glods"));
        Assert.Equal("1", Digits("Gold"));
        Assert.Equal("1000", Digits("Point"));
    }

    //金币为 0 时确认解锁也走广告; 成功后的金币够了再确认就解锁
    [Fact]
    public void ZeroGoldConfirmPlaysAnAdThenBuys()
    {
        Menu();
        Open("Chopsticks");
        TestGame.Run("click " + Item("Chopsticks", 1001), "call " + Start + "/Chopsticks IntroUnlockBtn");
        Assert.Equal("是否解锁新的筷子？\n花费：", Text(Start + "/Chopsticks/Unlock/Background/UnlockGoldText/UnlockText"));
        TestGame.Run("call " + Start + "/Chopsticks PressUnlockConfirm", "call " + Start + "/Chopsticks PrtessAdsResultReturn",
            "call " + Start + "/Chopsticks PressUnlockConfirm");
        Assert.Equal(2 * GD.m_SettingInfo.AD_gold, GD.PlayerGold);
        TestGame.Run("call " + Start + "/Chopsticks PrtessAdsResultReturn", "call " + Start + "/Chopsticks PressUnlockConfirm");
        Assert.True(GD.m_Chop_Dic[1001].unlock);
        Assert.Equal(2 * GD.m_SettingInfo.AD_gold - 200, GD.PlayerGold);
        Assert.Equal("木筷", Text(Start + "/Chopsticks/Intro/Background/TitleText"));
        Assert.True(TestGame.Active(Start + "/Chopsticks/Intro/Background/Use"));
    }

    //角色满足条件后用金币解锁; 解锁在重启后仍在
    [Fact]
    public void RivalWithConditionMetBuysAndStaysUnlockedAfterRestart()
    {
        string save = Menu();
        GD.PlayerGold = 100;
        GD.m_AI_Dic[5001].unlockCondition = true;
        Open("Rival");
        TestGame.Run("click " + Item("Rival", 5001), "call " + Start + "/Rival IntroUnlockBtn");
        Assert.Equal("100", Text(Start + "/Rival/Unlock/Background/UnlockGoldText"));
        Assert.False(TestGame.Active(Start + "/Rival/Unlock/Background/LockFrame"));
        TestGame.Run("call " + Start + "/Rival PressUnlockConfirm");
        Assert.Equal(0, GD.PlayerGold);
        Assert.Equal("阿花", Text(Item("Rival", 5001) + "/Text"));
        Assert.Equal("阿花", Text(Start + "/Rival/CollectionUnlock(Clone)/TitleText"));
        Assert.True(TestGame.Active(Start + "/Rival/Intro/Background/Use"));

        TestGame.Boot(save);
        TestGame.Run("call Canvas/Loading changeToStart");
        Open("Rival");
        Assert.True(TestGame.Find(Item("Rival", 5001)).CompareTag("True"));
        Assert.Equal("0", Digits("Gold"));
    }

    //五次之后收藏界面的金币广告也显示上限
    [Fact]
    public void CollectionGoldAdShowsTheLimitAfterFive()
    {
        Menu();
        GD.dailyAdsCount = 4;
        Open("Theme");
        TestGame.Run("click " + Item("Theme", 102), "call " + Start + "/Theme PressUnlockConfirm", "call " + Start + "/Theme PrtessAdsResultReturn");
        Assert.True(GD.isDailyAds);
        TestGame.Run("call " + Start + "/Theme PressUnlockConfirm");
        Assert.Equal("今日广告获取金币已达上限\n请明日再尝试!", Ads("Theme"));
        Assert.Equal(GD.m_SettingInfo.AD_gold, GD.PlayerGold);
    }
}
