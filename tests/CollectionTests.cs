// 四个收藏界面 (浏览, 金币解锁, 积分解锁, 使用, 广告) 与调试键 P / O
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

public class CollectionTests
{
    const string Start = "Canvas/Start/";

    /// <summary>
    /// Path of one entry in a collection's scroll list, named by its id: Item("Menus", 10000) gives
    /// Canvas/Start/Menus/MainScroll/Viewport/Content/10000.
    /// </summary>
    static string Item(string collection, int id)
    {
        return Start + collection + "/MainScroll/Viewport/Content/" + id;
    }

    static void Open(string collection)
    {
        // Calls Press plus the collection name on Canvas/Start, e.g. PressTheme; the matching
        // Press...Return calls close them.
        Run("call Canvas/Start Press" + collection);
    }

    static string Ads(string collection)
    {
        // Text of the result popup inside a collection's ViewAds panel, where ad outcomes and the
        // daily-limit message show.
        return Text(Start + collection + "/ViewAds/AdsAnima/AdsResult/AdsResultText");
    }

    /// <summary>
    /// Grey tint of locked entries; the Color32 turns into 90/255, 90/255, 90/255 and 200/255.
    /// Assert.Equal goes through Color.Equals, which compares exactly rather than with the
    /// approximate ==, so the image must hold these very floats.
    /// </summary>
    static readonly Color Locked = new Color32(90, 90, 90, 200);

    // 1. 浏览: 名字或 "???", 锁定变灰, 标记; 点项目打开介绍, 关闭, 返回主界面
    [Fact]
    public void BrowseShowsItemsIntroAndReturns()
    {
        Menu(null, null);
        // Raising food 10001 to level 2 before Menus opens gives its entry the Rare2 marker, while
        // the 10000 entry shows no Rare1.
        GD.m_Food_Dic[10001].food_Level = 2;
        string[] names = { "Menus", "Theme", "Rival", "Chopsticks" };
        // All four collections stay open together, and each open hides the start buttons.
        foreach (string name in names)
        {
            Open(name);
            Assert.True(Active(Start + name));
            Assert.False(Active(Start + "StartInterface/Buttons"));
        }
        Assert.Equal("肥牛", Text(Item("Menus", 10000) + "/Text"));
        // Unlocked entries show their name and carry the tag True; locked ones show ???, the tag
        // False and the grey tint.
        Assert.True(Find(Item("Menus", 10000)).CompareTag("True"));
        Assert.True(Active(Item("Menus", 10001) + "/Rare2"));
        Assert.False(Active(Item("Menus", 10000) + "/Rare1"));
        Assert.Equal("???", Text(Item("Menus", 10010) + "/Text"));
        Assert.True(Find(Item("Menus", 10010)).CompareTag("False"));
        Assert.Equal(Locked, Find(Item("Menus", 10010) + "/BtnImage").GetComponent<Image>().color);
        Assert.Equal("???", Text(Item("Theme", 101) + "/Text"));
        // A locked theme shows its points price: 100 for theme 101, which
        // PointsUnlockFoodsAndThemesOnOpening unlocks with exactly 100 points.
        Assert.Equal("100", Text(Item("Theme", 101) + "/PointText"));
        Assert.Equal("药膳锅", Text(Item("Theme", 100) + "/Text"));
        Assert.True(Active(Item("Rival", 5000) + "/Using"));
        // Rival 5011 is marked unlockable with an ad icon and New;
        // RewardedAdsGiveGoldUpToFiveADayAndUnlock5011And1004 unlocks it by ad.
        Assert.Equal("可解锁", Text(Item("Rival", 5011) + "/Text"));
        Assert.True(Active(Item("Rival", 5011) + "/AdsIcon"));
        Assert.True(Active(Item("Rival", 5011) + "/New"));
        Assert.Equal(Locked, Find(Item("Chopsticks", 1003) + "/Image/BtnImage").GetComponent<Image>().color);
        Assert.True(Active(Item("Chopsticks", 1004) + "/AdsIcon"));
        Assert.True(Active(Item("Chopsticks", 1000) + "/Using"));

        Run("click " + Item("Menus", 10000));
        Assert.True(Active(Start + "Menus/Intro"));
        Assert.Equal("肥牛", Text(Start + "Menus/Intro/Background/TitleText"));
        Assert.StartsWith("鲜嫩多汁", Text(Start + "Menus/Intro/Background/IntroText"));
        Run("call Canvas/Start/Menus IntroImageChange");
        Assert.Equal("100001", Sprite(Start + "Menus/Intro/Background/IntroImage"));
        Run("call Canvas/Start/Menus PressInfoClose");
        Assert.False(Active(Start + "Menus/Intro"));
        Run("click " + Item("Menus", 10001));
        // The level-2 food's exp reads food_Count/level_ThreeExp, built from the same dictionary
        // values rather than fixed numbers.
        Assert.Equal(GD.m_Food_Dic[10001].food_Count + "/" + GD.m_Food_Dic[10001].level_ThreeExp, Text(Start + "Menus/Intro/Background/Exp/ExpNum"));
        Run("call Canvas/Start/Menus PressInfoClose");
        // A locked rival's intro hides the name and offers Unlock instead of Use.
        Run("click " + Item("Rival", 5002));
        Assert.Equal("???", Text(Start + "Rival/Intro/Background/TitleText"));
        Assert.True(Active(Start + "Rival/Intro/Background/Unlock"));
        Assert.False(Active(Start + "Rival/Intro/Background/Use"));

        foreach (string name in names)
        {
            Run("call Canvas/Start Press" + name + "Return");
            Assert.False(Active(Start + name));
        }
        // After all four Return calls the start buttons and the version text show again.
        Assert.True(Active(Start + "StartInterface/Buttons"));
        Assert.True(Active(Start + "StartInterface/VerText"));
    }

    // 2. 金币解锁 (主题, 筷子, 角色): 扣掉表里的价格, 存档, 数字, 解锁窗口; 金币不够时看广告; 取消不变;
    //    角色条件未达成时显示进度 (积分或食物); 重启后仍解锁
    [Fact]
    public void UnlockWithGoldTakesThePriceAndSaves()
    {
        // Gold trace: 950 - 500 for theme 101 leaves 450; theme 102 is then out of reach and goes
        // to an ad; chopsticks 1001 costs 200 (450 to 250); rival 5001 costs 100 (250 to 150).
        string save = Menu(null, null);
        GD.PlayerGold = 950;
        Open("Theme");
        Run("click " + Item("Theme", 101));
        Assert.True(Active(Start + "Theme/Unlock"));
        Assert.Equal("500", Text(Start + "Theme/Unlock/Background/UnlockGoldText"));
        // Cancelling the dialog spends nothing and unlocks nothing.
        Run("call Canvas/Start/Theme PressUnlockCancel");
        Assert.False(Active(Start + "Theme/Unlock"));
        Assert.Equal(950, GD.PlayerGold);
        Assert.False(GD.m_Title_Dic[101].unlock);

        Run("click " + Item("Theme", 101), "call Canvas/Start/Theme PressUnlockConfirm");
        Assert.Equal(450, GD.PlayerGold);
        Assert.Equal(450, PlayerPrefs.GetInt("Glods"));
        // One flag per item in id order: themes 100 and 101 are set, 102 is not. The Chops and AIs
        // strings below follow the same pattern.
        Assert.Equal("110", PlayerPrefs.GetString("Titles"));
        Assert.Equal("450", Digits("Canvas/Start/Gold"));
        Assert.Equal("清汤锅", Text(Item("Theme", 101) + "/Text"));
        Assert.True(Find(Item("Theme", 101)).CompareTag("True"));
        Assert.False(Active(Start + "Theme/Unlock"));
        // The unlock window is a clone placed under the collection; after WindowClose, Find no
        // longer reaches it.
        string window = Start + "Theme/CollectionUnlock(Clone)";
        Assert.Equal("清汤锅", Text(window + "/TitleText"));
        Run("call " + window + " WindowClose");
        Assert.Null(Commands.Find(window));

        //金币不够: 改为看广告 (失败时什么都不给)
        Run("click " + Item("Theme", 102), "ad fail", "call Canvas/Start/Theme PressUnlockConfirm");
        // With 450 gold the confirm turns into a gold ad, and ad fail makes it fail, so neither
        // the gold nor the theme changes. LastType records the kind of ad asked for.
        Assert.Equal("jinbi", ADUtil.LastType);
        Assert.Equal("广告播放失败!", Ads("Theme"));
        Assert.Equal(450, GD.PlayerGold);
        Assert.False(GD.m_Title_Dic[102].unlock);

        Open("Chopsticks");
        // IntroUnlockBtn opens the same unlock dialog from the intro panel.
        Run("click " + Item("Chopsticks", 1001), "call Canvas/Start/Chopsticks IntroUnlockBtn");
        Assert.Equal("是否解锁新的筷子？\n花费：", Text(Start + "Chopsticks/Unlock/Background/UnlockGoldText/UnlockText"));
        Run("call Canvas/Start/Chopsticks PressUnlockConfirm");
        Assert.Equal(250, GD.PlayerGold);
        Assert.Equal("11000000", PlayerPrefs.GetString("Chops"));
        Assert.Equal("木筷", Text(Start + "Chopsticks/Intro/Background/TitleText"));
        Assert.True(Active(Start + "Chopsticks/Intro/Background/Use"));

        //角色: 条件未达成时只显示进度
        Open("Rival");
        // While a rival's condition is unmet, the dialog shows a progress frame instead of
        // Confirm: 0/50 for 5001, and 0/10 with a picture for 5003.
        Run("click " + Item("Rival", 5001), "call Canvas/Start/Rival IntroUnlockBtn");
        Assert.True(Active(Start + "Rival/Unlock/Background/LockFrame"));
        Assert.False(Active(Start + "Rival/Unlock/Background/Confirm"));
        Assert.Equal("0/50", Text(Start + "Rival/Unlock/Background/LockFrame/UnlockText"));
        Run("call Canvas/Start/Rival PressUnlockCancel", "call Canvas/Start/Rival PressInfoClose");
        Run("click " + Item("Rival", 5003), "call Canvas/Start/Rival IntroUnlockBtn");
        Assert.Equal("0/10", Text(Start + "Rival/Unlock/Background/LockFrame/UnlockText"));
        Assert.Equal("100030", Sprite(Start + "Rival/Unlock/Background/LockFrame/Image"));
        Run("call Canvas/Start/Rival PressUnlockCancel", "call Canvas/Start/Rival PressInfoClose");

        //条件达成后用金币解锁
        GD.m_AI_Dic[5001].unlockCondition = true;
        // Setting the condition flag directly skips earning it, so the gold path can be tested.
        Run("click " + Item("Rival", 5001), "call Canvas/Start/Rival IntroUnlockBtn");
        Assert.Equal("100", Text(Start + "Rival/Unlock/Background/UnlockGoldText"));
        Assert.False(Active(Start + "Rival/Unlock/Background/LockFrame"));
        Run("call Canvas/Start/Rival PressUnlockConfirm");
        Assert.Equal(150, GD.PlayerGold);
        Assert.Equal("阿花", Text(Item("Rival", 5001) + "/Text"));
        Assert.Equal("阿花", Text(Start + "Rival/CollectionUnlock(Clone)/TitleText"));
        Assert.True(Active(Start + "Rival/Intro/Background/Use"));

        // Restarting from the same save keeps all three unlocks and the 150 gold.
        Menu(save);
        Assert.True(GD.m_Title_Dic[101].unlock && GD.m_Chop_Dic[1001].unlock && GD.m_AI_Dic[5001].unlock);
        Assert.Equal("150", Digits("Canvas/Start/Gold"));
    }

    // 3. 积分解锁: 打开菜单和主题时, 积分够的食物与主题自动解锁并存档
    [Fact]
    public void PointsUnlockFoodsAndThemesOnOpening()
    {
        // With 100 points, opening Menus and Theme unlocks what that covers: theme 101 (price 100)
        // but not 102, and the first five foods, 10004 among them; gold stays at 0.
        Menu(null, null);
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

    // 4. 使用: 已解锁的角色或筷子点 Use, 存档, Using 标记移过去 (重新打开也在那里)
    [Fact]
    public void UseEquipsAndMovesTheUsingMarker()
    {
        Menu(null, null);
        // Unlock flags are set directly so that Use can be tested without buying.
        GD.m_Chop_Dic[1002].unlock = true;
        GD.m_AI_Dic[5004].unlock = true;
        Open("Chopsticks");
        Run("click " + Item("Chopsticks", 1002));
        Button use = Find(Start + "Chopsticks/Intro/Background/Use").GetComponent<Button>();
        Assert.True(use.enabled);
        Run("click " + Start + "Chopsticks/Intro/Background/Use");
        Assert.Equal(1002, GD.curUsingChop);
        Assert.Equal(1002, PlayerPrefs.GetInt("curUsingChop"));
        Assert.True(Active(Item("Chopsticks", 1002) + "/Using"));
        Assert.False(Active(Item("Chopsticks", 1000) + "/Using"));
        Assert.False(use.enabled);
        Assert.Equal("btn_shiyong1", Sprite(Start + "Chopsticks/Intro/Background/Use"));

        Open("Rival");
        Run("click " + Item("Rival", 5004), "click " + Start + "Rival/Intro/Background/Use");
        Assert.Equal(5004, GD.curUsingAvatar);
        Assert.Equal(5004, PlayerPrefs.GetInt("curUsingAvatar"));
        Assert.False(Active(Item("Rival", 5000) + "/Using"));

        // Closing and reopening Rival checks that the Using marker stays on 5004.
        Run("call Canvas/Start/Rival PressInfoClose", "call Canvas/Start PressRivalReturn");
        Open("Rival");
        Assert.True(Active(Item("Rival", 5004) + "/Using"));
        Assert.False(Active(Item("Rival", 5000) + "/Using"));
    }

    // 5. 广告: 收藏界面 (金币为 0 时确认解锁) 与主界面得 AD_gold, 计数, 五次后两处都显示上限;
    //    失败或跳过什么都不给; 1004 与 5011 看广告免费解锁
    [Fact]
    public void RewardedAdsGiveGoldUpToFiveADayAndUnlock5011And1004()
    {
        Menu(null, null);
        // adGold is the reward per gold ad, read from the settings, so the sums below hold for any
        // configured value.
        int adGold = GD.m_SettingInfo.AD_gold;

        //1004: 广告提示, 成功后解锁, 不花金币
        Open("Chopsticks");
        Run("click " + Item("Chopsticks", 1004));
        Assert.Equal("免费", Text(Start + "Chopsticks/Intro/Background/PointText"));
        Run("call Canvas/Start/Chopsticks IntroUnlockBtn");
        Assert.Equal("观看一段视频即可解锁", Text(Start + "Chopsticks/ViewAds/AdsAnima/Background/AdsText"));
        // The unlock ad asks for kind kuaizi and unlocks 1004 without gold: the Chops flags become
        // 10001000, with the fifth place set for the fifth chopsticks.
        Run("call Canvas/Start/Chopsticks CollectionViewAds");
        Assert.Equal("kuaizi", ADUtil.LastType);
        Assert.True(GD.m_Chop_Dic[1004].unlock);
        Assert.Equal("10001000", PlayerPrefs.GetString("Chops"));
        Assert.Equal("成功解锁筷子", Ads("Chopsticks"));
        Assert.False(Active(Item("Chopsticks", 1004) + "/AdsIcon"));
        Run("call Canvas/Start/Chopsticks PrtessAdsResultReturn", "call Canvas/Start/Chopsticks/CollectionUnlock(Clone) WindowClose");

        //金币为 0 时确认解锁: 收藏界面的金币广告
        Run("call Canvas/Start/Chopsticks PressInfoClose", "click " + Item("Chopsticks", 1001), "call Canvas/Start/Chopsticks IntroUnlockBtn",
            "call Canvas/Start/Chopsticks PressUnlockConfirm");
        // With 0 gold, confirming the 1001 unlock plays a gold ad instead: the reward lands, but
        // 1001 stays locked.
        Assert.Equal("jinbi", ADUtil.LastType);
        Assert.Equal(adGold, GD.PlayerGold);
        Assert.StartsWith("获得", Ads("Chopsticks"));
        Assert.False(GD.m_Chop_Dic[1001].unlock);
        Run("call Canvas/Start/Chopsticks PrtessAdsResultReturn", "call Canvas/Start/Chopsticks PressUnlockCancel");
        Assert.False(Active(Start + "Chopsticks/ViewAds"));

        //5011
        Open("Rival");
        // The renwu ad unlocks 5011, the last of the twelve AIs flags, and adds no gold.
        Run("click " + Item("Rival", 5011), "call Canvas/Start/Rival IntroUnlockBtn", "call Canvas/Start/Rival CollectionViewAds");
        Assert.Equal("renwu", ADUtil.LastType);
        Assert.True(GD.m_AI_Dic[5011].unlock);
        Assert.Equal("100000000001", PlayerPrefs.GetString("AIs"));
        Assert.Equal("成功解锁人物", Ads("Rival"));
        Assert.Equal("神秘食客", Text(Item("Rival", 5011) + "/Text"));
        Assert.Equal(adGold, GD.PlayerGold);
        Run("call Canvas/Start/Rival PrtessAdsResultReturn", "call Canvas/Start/Rival/CollectionUnlock(Clone) WindowClose",
            "call Canvas/Start PressRivalReturn", "call Canvas/Start PressChopsticksReturn");

        //主界面
        Run("call Canvas/Start OpenViewAdsResult", "call Canvas/Start PressStartViewAds");
        // The main-screen ad is the second gold ad of the day, so the count is 2 and 5 - 2 = 3
        // tries remain; the kuaizi and renwu unlock ads were not counted.
        Assert.Equal(2 * adGold, GD.PlayerGold);
        Assert.Equal(2, PlayerPrefs.GetInt("dailyAdsCount"));
        Assert.Equal(string.Format("获得{0}金币\n剩余获取次数:3次", adGold), Text(Start + "ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal((2 * adGold).ToString(), Digits("Canvas/Start/Gold"));
        Run("call Canvas/Start PrtessAdsResultReturn");
        Assert.False(Active(Start + "ViewAds"));

        // ad skip and ad fail each give their own message and leave the gold and the count at 2.
        Run("ad skip", "call Canvas/Start OpenViewAdsResult", "call Canvas/Start PressStartViewAds");
        Assert.Equal("广告未播放完成，获取奖励失败", Text(Start + "ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Run("ad fail", "call Canvas/Start PressStartViewAds");
        Assert.Equal("广告播放失败!", Text(Start + "ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal(2 * adGold, GD.PlayerGold);
        Assert.Equal(2, GD.dailyAdsCount);
        // Back to success for the loop.
        Run("call Canvas/Start PressStartViewAdsReturn", "ad success");

        //第 3..5 次, 然后上限 (主界面与收藏界面)
        for (int i = 3; i <= 5; i++)
        {
            Run("call Canvas/Start OpenViewAdsResult", "call Canvas/Start PressStartViewAds", "call Canvas/Start PrtessAdsResultReturn");
        }
        // Ads three to five bring gold to 5 × adGold; the sixth shows the limit and the count
        // stays at 5.
        Assert.Equal(5 * adGold, GD.PlayerGold);
        Run("call Canvas/Start OpenViewAdsResult", "call Canvas/Start PressStartViewAds");
        Assert.Equal("今日广告获取金币已达上限\n请明日再尝试!", Text(Start + "ViewAds/AdsAnima/AdsResult/AdsResultText"));
        Assert.Equal(5, PlayerPrefs.GetInt("dailyAdsCount"));
        Run("call Canvas/Start PrtessAdsResultReturn");
        // The collection's gold ad obeys the same daily limit.
        Open("Theme");
        Run("click " + Item("Theme", 102), "call Canvas/Start/Theme PressUnlockConfirm");
        Assert.Equal("今日广告获取金币已达上限\n请明日再尝试!", Ads("Theme"));
        Assert.Equal(5 * adGold, GD.PlayerGold);
    }

    // 6. 调试键: P 加 1000 金币和积分, 各食物 +10; O 让金币变成 1; 数字跟着变
    [Fact]
    public void DebugKeysPAndO()
    {
        Menu(null, null);
        // P adds to the running totals; the food bonus reaches 10022 but leaves 10023 at 0.
        Run("key P");
        Assert.Equal(1000, GD.PlayerGold);
        Assert.Equal(1000, GD.Playerintegral);
        Assert.Equal(10, GD.m_Food_Dic[10022].food_TotalCount);
        Assert.Equal(0, GD.m_Food_Dic[10023].food_TotalCount);
        Assert.Equal("1000", Digits("Canvas/Start/Gold"));
        Assert.Equal("1000", Digits("Canvas/Start/Point"));
        // O sets gold to 1 rather than subtracting, saves it under Glods and leaves the points
        // alone.
        Run("key O");
        Assert.Equal(1, GD.PlayerGold);
        Assert.Equal(1, PlayerPrefs.GetInt("Glods"));
        Assert.Equal("1", Digits("Canvas/Start/Gold"));
        Assert.Equal("1000", Digits("Canvas/Start/Point"));
    }
}
