// 主界面的四个收藏界面 Start/Menus (Menu), Theme, Rival, Chopsticks 的内部
// 只建代码需要的: 组件, 初始隐藏, 子物体顺序, 个数; 其余子物体由 Transform.Find 在运行时生成
using UnityEngine;
using UnityEngine.UI;
using static Prefab;

public static class Collections
{
    /// <summary>
    /// Items are numbered from firstId, e.g. Menu with 10000 and 23 gives items 10000 through
    /// 10022.
    /// </summary>
    public static void Build(Transform startRoot)
    {
        //列表项个数 = 表的行数 (菜单少 4 个特殊食物); 项名 = 编号 (代码在 Awake 里重新命名)
        Build(startRoot.Find("Menus"), "Menu", 10000, 23);
        Build(startRoot.Find("Theme"), "Theme", 100, 3);
        Build(startRoot.Find("Rival"), "Rival", 5000, 12);
        Build(startRoot.Find("Chopsticks"), "Chopsticks", 1000, 8);
    }

    /// <summary>
    /// Builds one collection: the list, then the Intro, Unlock and ViewAds popups, each hidden once
    /// its children exist; tag decides which optional parts are added. The bare Find on Panel
    /// before anything else only fixes its place as the first child.
    /// </summary>
    static void Build(Transform c, string tag, int firstId, int count)
    {
        //顺序: 背景 Panel 在最前, 弹窗 Intro, Unlock, ViewAds 在后
        c.Find("Panel");
        On<Animator>(c, "MenuImage");
        Transform scroll = On<Animator>(c, "MainScroll");
        // Items are looked up under the new ScrollRect's content by numeric name, e.g. firstId
        // 5000 with i 3 gives 5003.
        RectTransform content = scroll.gameObject.AddComponent<ScrollRect>().content;
        for (int i = 0; i < count; i++)
        {
            Item(content.Find((firstId + i).ToString()), tag, firstId + i);
        }

        //详细信息
        Transform intro = c.Find("Intro");
        Transform introBack = On<Animator>(intro, "Background");
        foreach (string name in new[] { "TitleText", "IntroText", "ClassText" })
        {
            On<Text>(introBack, name);
        }
        On<Image>(introBack, "IntroImage");
        // Every tag but Rival gets EatCount; Menu and Rival each get an Exp slider with ExpNum
        // under it, and Rival also adds LevelNum there.
        if (tag != "Rival")
        {
            On<Text>(introBack, "EatCount");
        }
        if (tag == "Menu")
        {
            // IntroImage already got an Image above; Menu adds a Button to the same object.
            On<Button>(introBack, "IntroImage");
            On<Text>(On<Slider>(introBack, "Exp"), "ExpNum");
            Rare(introBack);
        }
        if (tag == "Rival")
        {
            On<Text>(introBack, "StatusText");
            Transform exp = On<Slider>(introBack, "Exp");
            On<Image>(exp, "LevelNum");
            On<Text>(exp, "ExpNum");
        }
        if (tag == "Rival" || tag == "Chopsticks")
        {
            On<Button>(introBack, "Unlock");
            On<Button>(introBack, "Use");
            // Use gets both a Button and an Image on one object.
            On<Image>(introBack, "Use");
        }
        if (tag == "Chopsticks")
        {
            On<Text>(introBack, "UnlockText");
            On<Text>(introBack, "PointText");
            On<Image>(introBack, "GoldImage");
            On<Image>(introBack, "Image");
        }
        intro.gameObject.SetActive(false);

        //金币解锁对话框
        Transform unlock = c.Find("Unlock");
        Transform unlockBack = On<Animator>(unlock, "Background");
        On<Image>(unlockBack, "Image");
        Transform goldText = On<Text>(unlockBack, "UnlockGoldText");
        On<Text>(goldText, "UnlockText");
        // Only the Theme prompt is fixed text here; the other tags leave UnlockText empty.
        if (tag == "Theme")
        {
            //角色与筷子的提示由代码写入 (CollectionCtrl.cs:1183, 1233)
            goldText.Find("UnlockText").GetComponent<Text>().text = "是否解锁新的主题？\n花费：";
        }
        if (tag == "Rival" || tag == "Chopsticks")
        {
            // For Rival and Chopsticks, LockConfirm starts hidden, and LockFrame is built and then
            // hidden as well.
            Off(unlockBack, "LockConfirm");
            Transform lockFrame = unlockBack.Find("LockFrame");
            On<Text>(lockFrame, "UnlockText");
            On<Image>(lockFrame, "Image");
            lockFrame.gameObject.SetActive(false);
        }
        unlock.gameObject.SetActive(false);

        //广告提示与结果
        Transform ads = c.Find("ViewAds");
        Transform anima = On<Animator>(ads, "AdsAnima");
        On<Text>(anima, "Background/AdsText");
        On<Text>(anima, "AdsResult/AdsResultText");
        // AdsResult is hidden inside AdsAnima, and the whole ViewAds is hidden after that.
        Off(anima, "AdsResult");
        ads.gameObject.SetActive(false);
    }

    //列表项: 名字, 图片, 锁框, 隐藏的数据文字 (介绍, 价格, 积分), 稀有度与标记
    static void Item(Transform item, string tag, int id)
    {
        // Chopsticks items keep BtnImage one level deeper, under Image.
        item.gameObject.AddComponent<Button>();
        On<Text>(item, "Text");
        On<Image>(item, tag == "Chopsticks" ? "Image/BtnImage" : "BtnImage");
        // IntroText and GoldText exist on every item; Hidden gives each a Text and turns it off,
        // so it holds data without showing.
        Hidden(item, "IntroText");
        Hidden(item, "GoldText");
        if (tag == "Menu")
        {
            Hidden(item, "ClassText");
            Hidden(item, "PointText");
            Rare(item);
        }
        else if (tag == "Theme" || tag == "Rival")
        {
            //未解锁时显示所需积分 (UnlockText, PointText, Image), 解锁后换成介绍
            On<Text>(item, "PointText");
            On<Text>(item, "UnlockText");
            On<Image>(item, "Image");
        }
        if (tag == "Rival" || tag == "Chopsticks")
        {
            // AdsIcon is turned on only for ids 5011 and 1004; every other Rival or Chopsticks
            // item gets it off.
            Off(item, "Using");
            //广告解锁的那一项 (5011, 1004) 带广告图标
            item.Find("AdsIcon").gameObject.SetActive(id == 5011 || id == 1004);
        }
        if (tag == "Rival")
        {
            Off(item, "New");
        }
    }

    /// <summary>
    /// Hides Rare1, Rare2 and Rare3 under t.
    /// </summary>
    static void Rare(Transform t)
    {
        for (int i = 1; i <= 3; i++)
        {
            Off(t, "Rare" + i);
        }
    }

    //只存数据的隐藏文字
    static void Hidden(Transform root, string path)
    {
        // On returns the same Transform, so Off hides the object that has just been given its
        // Text.
        Off(On<Text>(root, path));
    }
}
