// 单人对战预制体 Prefeb/Single (SingleMgr)、对抗界面 Prefeb/Fight (Fighter),
// 以及两种对战共用的 Food, fudong, fudong2, MoveFood, Unlock
// 坐标: Single 在画布原点 (世界 (0,0,100)), 锅在 Single 的原点; 筷子的轴点在锅边 Pot_Width·30/40 处,
// 尖端 iTems 朝锅心 260, 按 W 推到底时尖端越过锅心 260; 碰撞盒只盖筷身, 不盖尖端, 在锅面之前 (z −1)。
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using static Prefab;

public static class SinglePrefab
{
    const float PotWidth = 700;
    /// <summary>
    /// 525, three quarters of the 700 pot width; each pair's pivot sits this far from the pot
    /// centre, below it for player one (y −525) and above it for player two (y +525).
    /// </summary>
    const float ChopRadius = PotWidth * 30 / 40;
    const float TipLength = 260;

    public static void Register()
    {
        BuildSingle();
        BuildFight();
        BuildMatchPrefabs();
    }

    static void BuildSingle()
    {
        // The asset object takes the last path segment as its name, "Single", which is the exact
        // name Fighter.Awake looks up as a sibling of the Fight object to reach SingleMgr, so a
        // different last segment breaks that lookup.
        GameObject single = Engine.NewAsset("Prefeb/Single");
        single.AddComponent<SingleMgr>();
        Transform s = single.transform;

        //锅
        Transform pot = On<Image>(s, "Pot");
        ((RectTransform)pot).sizeDelta = new Vector2(PotWidth, PotWidth);

        //两双筷子: 玩家在下, 对手在上转 180°
        Chopsticks(s, "ChopsticksOne", "iTems_One", "Chopone", -ChopRadius, 0);
        // Rotating player two's pair by 180° about z turns its local +y toward the pot centre, so
        // its tip at local y 260 lands at world y 525 − 260 = 265, mirroring player one's tip at
        // −525 + 260 = −265.
        Chopsticks(s, "ChopsticksTwo", "iTems_Two", "Choptwo", ChopRadius, 180);
        Off(On<Image>(s, "ChopsticksOne/Fuzhuxian"));

        //匹配转盘与开始界面
        Transform match = On<Animator>(s, "Match");
        On<Image>(match, "BlueAvatar");
        On<Text>(match, "BlueName");
        Transform window = Off(s, "SingleStartWindow");
        On<Text>(window, "Theme");
        On<Text>(window, "Menu");
        On<Image>(window, "RivalImage");
        On<Text>(window, "RivalName");
        On<Text>(window, "RivalText");
        Off(s, "SingleStartBackground");
        Off(On<Image>(s, "Countdown"));

        //饱食度条与名字
        foreach (string name in new[] { "MyDegree", "RivalDegree" })
        {
            On<Slider>(On<Animator>(s, name), "Slider");
        }
        // Each of these four names gets a Text, while the two degree bars above get an Animator
        // with a Slider child.
        foreach (string name in new[] { "MyPercent", "RivalPercent", "MyName", "RivalName" })
        {
            On<Text>(s, name);
        }
        foreach (string name in new[] { "ComboOne", "ComboTwo" })
        {
            On<Image>(Off(On<Animator>(s, name)), "Image");
        }
        On<Text>(Off(s, "ServingTime"), "Text");
        Off(s, "Qipao");
        foreach (string name in new[] { "LevelResultOne", "LevelResultTwo", "StopOne", "StopTwo" })
        {
            Off(On<Image>(s, name));
        }
        foreach (string name in new[] { "SwitchMy", "SwitchRival" })
        {
            Transform sw = Off(s, name);
            On<Image>(sw, "Image");
            On<Text>(sw, "Num");
        }

        //金币与连胜数字
        Transform gold = On<Animator>(s, "Gold");
        for (int i = 0; i < 5; i++)
        {
            Off(On<Image>(gold, "Image" + i));
        }
        for (int i = 0; i < 3; i++)
        {
            Off(On<Image>(s, "Victory/Image" + i));
        }

        //A、D、W 按键
        foreach (string name in new[] { "ButtonA", "ButtonD", "ButtonW" })
        {
            On<Button>(On<Image>(s, "WASD/" + name));
        }

        //特效
        foreach (string name in new[] { "Fire", "ParticleOne", "ParticleTwo", "Bowen1", "Bowen2", "LvMy", "HeiMy", "LvRival", "HeiRival", "Kinpika" })
        {
            Off(On<ParticleSystem>(s, name));
        }
        // Engine.Clone copies the active flag, so every copy of this asset starts inactive;
        // Fighter.OnEnable reads that flag and treats an inactive Single as two-player mode.
        single.SetActive(false);
    }

    /// <summary>
    /// The pivot goes on the y axis at ±ChopRadius with z rotation 0 or 180, and the tip, the box
    /// and the two side pieces are placed in the pivot's local frame so that both pairs share one
    /// layout.
    /// </summary>
    static void Chopsticks(Transform s, string name, string tip, string tag, float y, float angle)
    {
        Transform chop = On<Animator>(s, name);
        chop.localPosition = new Vector3(0, y, 0);
        chop.localEulerAngles = new Vector3(0, 0, angle);
        chop.gameObject.tag = tag;
        BoxCollider box = chop.gameObject.AddComponent<BoxCollider>();
        // The box spans local x −30…30 and y 0…180 with zero depth, so the tip at y 260 lies 80
        // units past its top edge and the side pieces at x ±50 lie outside it; adding the
        // component also puts it in Engine's collider list.
        box.center = new Vector3(0, 90, -1);
        box.size = new Vector3(60, 180, 0);
        Transform t = On<Image>(chop, tip);
        t.localPosition = new Vector3(0, TipLength, 0);
        // The tip's Image is disabled so it draws nothing, while its transform still sits at local
        // y 260.
        t.GetComponent<Image>().enabled = false;
        On<Image>(chop, "One").localPosition = new Vector3(-50, 5, 0);
        On<Image>(chop, "Two").localPosition = new Vector3(50, 5, 0);
        // Each pair is stored hidden.
        chop.gameObject.SetActive(false);
    }

    //对抗界面: 由 Chop_Fight 打开, 所以保存为隐藏
    static void BuildFight()
    {
        GameObject fight = Engine.NewAsset("Prefeb/Fight");
        fight.AddComponent<Fighter>();
        // The names "Progress", "One" and "Two" must match the transform.Find calls in
        // Fighter.Awake, which look them up directly under the Fight object.
        On<Scrollbar>(fight.transform, "Progress");
        On<Image>(fight.transform, "One");
        On<Image>(fight.transform, "Two");
        fight.SetActive(false);
    }

    static void BuildMatchPrefabs()
    {
        //锅里的食物: GetChild(0) 为 Panel
        GameObject food = Engine.NewAsset("Prefeb/Food");
        food.AddComponent<Image>();
        food.AddComponent<Animator>();
        Off(On<Image>(food.transform, "Panel"));

        //熟了的浮动效果
        foreach (string path in new[] { "Prefeb/fudong", "Prefeb/fudong2" })
        {
            Transform f = Engine.NewAsset(path).transform;
            On<Image>(f, "shui");
            On<Image>(f, "shui1");
            Off(f, "heianqixishiwu");
            Off(f, "lvyanshiwu");
            Off(f, "jinshanshanshiwu");
        }

        //移动与抛出的食物
        GameObject moveFood = Engine.NewAsset("Prefeb/MoveFood");
        On<Image>(On<Image>(moveFood.transform, "MoveFood"), "Panel");

        //结算后的解锁弹窗, 放在 UI/UnlockTrans 下
        GameObject unlock = Engine.NewAsset("Prefeb/Unlock");
        unlock.AddComponent<UnlockWindowCtrl>();
        unlock.AddComponent<Animator>();
        Transform u = unlock.transform;
        On<Text>(u, "TitleText");
        On<Image>(u, "IntroImage");
        On<Image>(u, "ConditionImage");
        On<Text>(u, "UnlockText");
    }
}
