// 界面预制体 Prefeb/Start, UI, Guide, RankMember, CollectionUnlock 与对象池的 7 个预制体
// 只建代码需要的: 组件, 标签, 初始隐藏, 子物体顺序; 其余子物体由 Transform.Find 在运行时生成
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using static Prefab;

public static class Screens
{
    //结算界面食物经验行数: 一局最多 2 × servingCount (≤ 4) 道菜, 另加特殊食物
    const int ExpRows = 10;

    /// <summary>
    /// Builds Start, UI and Guide, then the rank member, unlock window and pool assets; the three
    /// screens are each saved hidden.
    /// </summary>
    public static void Register()
    {
        BuildStart();
        BuildUI();
        BuildGuide();

        //排行榜成员
        GameObject member = Engine.NewAsset("Prefeb/RankMember");
        member.AddComponent<Text>();
        On<Text>(member.transform, "PointText");

        //收藏界面解锁弹窗
        GameObject unlock = Engine.NewAsset("Prefeb/CollectionUnlock");
        unlock.AddComponent<UnlockWindowCtrl>();
        unlock.AddComponent<Animator>();
        On<Text>(unlock.transform, "TitleText");
        On<Image>(unlock.transform, "IntroImage");

        //对象池
        Engine.NewAsset("Prefeb/Miss").AddComponent<Image>();
        Engine.NewAsset("Prefeb/Wenle");
        Engine.NewAsset("Prefeb/Chaowen");
        Engine.NewAsset("Prefeb/Emotion").AddComponent<Image>();
        Engine.NewAsset("Prefeb/EmotionSP").AddComponent<Image>();
        Engine.NewAsset("Prefeb/GoldPlus").AddComponent<Text>();
        Engine.NewAsset("Prefeb/EmotionMy").AddComponent<Image>();
    }

    //主界面: 保存为隐藏, 否则 Awake 在 SetParent 之前运行 (MainStart.cs:171-176)
    static void BuildStart()
    {
        GameObject start = Engine.NewAsset("Prefeb/Start");
        start.AddComponent<MainStart>();
        Transform s = start.transform;

        Transform buttons = s.Find("StartInterface/Buttons");
        // Every name listed gets a Button under StartInterface/Buttons; Start2pCN also gets an
        // Image.
        foreach (string name in new[] { "SinglePlay", "Start2pCN", "Menus", "Theme", "Rival", "Chopsticks", "Settings", "Rank", "Button" })
        {
            On<Button>(buttons, name);
        }
        On<Image>(buttons, "Start2pCN");
        On<Text>(s, "StartInterface/VerText");

        Transform viewAds = s.Find("ViewAds");
        On<Animator>(viewAds, "AdsAnima");
        // The prompt text is set here, while the result text is left for the game to fill.
        On<Text>(viewAds, "AdsAnima/Background/AdsResultText").GetComponent<Text>().text = "观看视频获得金币";
        On<Text>(viewAds, "AdsAnima/AdsResult/AdsResultText");
        Off(viewAds, "AdsAnima/AdsResult");
        viewAds.gameObject.SetActive(false);

        //四个收藏界面, 在 Gold 之前 (打开时放到 Gold 的前一位)
        string[] names = { "Menus", "Theme", "Rival", "Chopsticks" };
        string[] tags = { "Menu", "Theme", "Rival", "Chopsticks" };
        // names and tags are paired by index, so Menus gets the tag Menu, the same strings
        // Collections.Build branches on.
        for (int i = 0; i < names.Length; i++)
        {
            GameObject collection = s.Find(names[i]).gameObject;
            collection.tag = tags[i];
            collection.AddComponent<CollectionCtrl>();
            collection.SetActive(false);
        }
        // Runs after every collection has its tag and CollectionCtrl and is hidden.
        Collections.Build(s);

        //数字开始隐藏 (同 ResetNumImage), 积分只打开用到的位
        for (int i = 0; i < 5; i++)
        {
            // Gold and Point each get digit images Image0 through Image4, all hidden.
            Off(On<Image>(s, "Gold/Image" + i));
            Off(On<Image>(s, "Point/Image" + i));
        }
        start.SetActive(false);
    }

    //UI: 保存为隐藏, 最后加载 (UICtrl.cs:233-256)
    static void BuildUI()
    {
        GameObject ui = Engine.NewAsset("Prefeb/UI");
        ui.AddComponent<UICtrl>();
        Transform u = ui.transform;

        //双人结算
        Transform gameover = u.Find("Gameover");
        On<Image>(gameover, "Image");
        // Only Image0 of each count starts visible; Image1 starts hidden.
        for (int i = 0; i < 2; i++)
        {
            //十位数字只在 10 胜以上时显示
            On<Image>(gameover, "RedCount/Image" + i).gameObject.SetActive(i == 0);
            On<Image>(gameover, "BlueCount/Image" + i).gameObject.SetActive(i == 0);
        }
        On<Text>(gameover, "DiceText");
        gameover.gameObject.SetActive(false);

        //惩罚骰子
        Transform dice = u.Find("Dice");
        On<Button>(dice, "Dice");
        On<Image>(dice, "Dice");
        On<InputField>(dice, "DiceInput");
        dice.gameObject.SetActive(false);

        //单人结算: Panel 在最前
        Transform single = u.Find("SingleGameover");
        // Panel is reached first so that it comes ahead of the other children.
        single.Find("Panel");
        On<Image>(single, "Image");
        On<Button>(single, "Image/Button");
        //连胜广告看满三次才显示的重来按钮
        Off(single, "RestartAds");
        //数字开始隐藏 (同 UICtrl.ResetNumImage)
        for (int i = 0; i < 4; i++)
        {
            // GoldNum and PointNum get four hidden digits each, and VictoryNum gets two below.
            Off(On<Image>(single, "GoldNum/Image" + i));
            Off(On<Image>(single, "PointNum/Image" + i));
        }
        for (int i = 0; i < 2; i++)
        {
            Off(On<Image>(single, "VictoryNum/Image" + i));
        }
        Transform ads = single.Find("ViewAds");
        On<Text>(ads, "Background/AdsText");
        On<Text>(ads, "AdsResult/AdsResultText");
        Off(ads, "AdsResult");
        ads.gameObject.SetActive(false);
        On<Image>(single, "AvatarBack/Avatar");
        On<SliderCtrl>(single, "Exp");
        On<Slider>(single, "Exp/Slider");
        On<Image>(single, "Exp/LevelNum");
        On<Text>(single, "Exp/ExpNum");
        On<Text>(single, "Exp/PlusNum");
        // On returns the Transform, so the ScrollRect is fetched back to reach its content.
        ScrollRect scroll = On<ScrollRect>(single, "MainScroll").GetComponent<ScrollRect>();
        for (int i = 0; i < ExpRows; i++)
        {
            // Rows Food0 through Food9 each get an icon, two texts and a slider.
            Transform row = scroll.content.Find("Food" + i);
            On<Image>(row, "BtnImage");
            On<Text>(row, "PlusNum");
            On<Text>(row, "ExpNum");
            On<Slider>(row, "Slider");
        }
        single.gameObject.SetActive(false);

        //暂停
        Off(u, "PauseInterface");
        // Pause gets an Image and a Button and then starts hidden; 2PPause gets only a Button and
        // is hidden too.
        On<Image>(u, "Pause");
        On<Button>(u, "Pause");
        Off(u, "Pause");
        Off(u, "2PPauseInterface");
        On<Button>(u, "2PPause");
        Off(u, "2PPause");

        //设置: Panel 在最前, 打开子窗口时移到其前一位
        Transform settings = u.Find("Settings");
        settings.Find("Panel");
        Transform background = On<Animator>(settings, "Background");
        foreach (string name in new[] { "Music", "SoundEffects" })
        {
            On<Image>(background, name);
            On<Button>(background, name);
        }
        On<Animator>(settings, "Staff");
        Off(settings, "Staff");
        Transform edit = On<Animator>(settings, "Edit");
        // Inputs are named 500 through 505, the same names the Settings/Edit/50[0-5] pattern in
        // Commands matches.
        for (int id = 500; id <= 505; id++)
        {
            On<InputField>(edit, id.ToString());
        }
        On<Button>(edit, "Save");
        On<Image>(edit, "Save");
        // Edit, EditName and finally Settings are hidden only after their children are built.
        edit.gameObject.SetActive(false);
        Transform editName = On<Animator>(settings, "EditName");
        On<InputField>(editName, "InputName");
        editName.gameObject.SetActive(false);
        settings.gameObject.SetActive(false);

        //排行榜: PointScroll 与 WinScroll 的内容开始为空
        Transform rank = u.Find("Rank");
        Transform rankBack = On<Animator>(rank, "Background");
        On<Text>(rankBack, "ChangeName/UserName");
        On<InputField>(rankBack, "ChangeName/InputName");
        On<Button>(rankBack, "ChangeName/Save");
        On<Image>(rankBack, "ChangeName/Save");
        On<Text>(rankBack, "ChangeName/CurData");
        foreach (string name in new[] { "Point", "Win" })
        {
            On<Image>(rankBack, name);
            On<Button>(rankBack, name);
        }
        On<ScrollRect>(rankBack, "PointScroll");
        On<ScrollRect>(rankBack, "WinScroll");
        rank.gameObject.SetActive(false);

        //首次登录输入名字
        Transform inputName = u.Find("InputName");
        On<InputField>(inputName, "Input/NameInput");
        inputName.gameObject.SetActive(false);
        ui.SetActive(false);
    }

    //新手引导: 隐藏, 首次登录时由 LoginResult 打开
    static void BuildGuide()
    {
        GameObject guide = Engine.NewAsset("Prefeb/Guide");
        guide.AddComponent<Guide>();
        Transform g = guide.transform;
        // Lead00 through Lead05 are built, with only Lead00 active.
        for (int i = 0; i <= 5; i++)
        {
            Transform lead = g.Find("Lead0" + i);
            lead.gameObject.SetActive(i == 0);
        }
        On<Text>(g, "Text");
        // Inside Lead01 and Lead02, these images start hidden.
        Off(g, "Lead01/Image0");
        Off(g, "Lead01/Image");
        Off(g, "Lead01/Image1");
        Off(g, "Lead02/Image");
        Off(g, "Lead02/Image1");
        guide.SetActive(false);
    }
}
