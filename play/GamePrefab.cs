// 双人对战预制体 Prefeb/Game (LayOutCtrl), 场景里 Game 下的物体
// 坐标: Game 在画布原点 (世界 (0,0,100)), 锅在 Game 的原点, 宽 700;
// 筷子一的轴点在下方锅边 Pot_Width·31/40 处, 筷子二在上方 Pot_Width·31/43.5 处转 180° (与 A/D 的限位一致),
// 尖端 iTems 朝锅心 200; 碰撞盒 (层 ChopOne 9 / ChopTwo 10) 只盖筷身, 不盖尖端, 稍靠镜头 (z −1) 以先于锅中格子被射线打到。
// 食物、浮动、移动食物与对抗界面 Fight 的预制体由 SinglePrefab 建。
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using static Prefab;

public static class GamePrefab
{
    /// <summary>
    /// Pot width and the distance from a chopstick pivot to its tip, in canvas units.
    /// </summary>
    const float PotWidth = 700;
    const float TipLength = 200;

    /// <summary>
    /// Builds Prefeb/Game with its pot, two chopsticks, match panel, buttons and overlays, most of
    /// them hidden, and saves the whole asset hidden.
    /// </summary>
    public static void Register()
    {
        GameObject game = Engine.NewAsset("Prefeb/Game");
        game.AddComponent<LayOutCtrl>();
        Transform g = game.transform;

        //锅
        Transform pot = On<Image>(g, "Pot");
        ((RectTransform)pot).sizeDelta = new Vector2(PotWidth, PotWidth);

        //两双筷子: 红方 (玩家一) 在下, 蓝方 (玩家二) 在上
        Chopsticks(g, "ChopsticksOne", "iTems_One", 9, -PotWidth * 31f / 40f, 0);
        // Worked numbers: player one's pivot sits at y = -700·31/40 = -542.5, and player two's at
        // 700·31/43.5 ≈ 498.9, turned 180° so that its tip also points toward the pot centre.
        Chopsticks(g, "ChopsticksTwo", "iTems_Two", 10, PotWidth * 31f / 43.5f, 180);

        //选人界面: 头像、名字、准备标记
        Transform match = g.Find("Match");
        foreach (string side in new[] { "Red", "Blue" })
        {
            On<Button>(On<Image>(match, side + "Avatar"));
            On<Text>(match, side + "Name");
            On<Button>(On<Image>(match, side + "Ready"));
        }

        //两套 A、D、W 按键, 准备好之前隐藏
        foreach (string wasd in new[] { "WASD", "WASD_2P" })
        {
            foreach (string name in new[] { "ButtonA", "ButtonD", "ButtonW" })
            {
                // Each button, such as WASD_2P/ButtonW, gets an Image and a Button and is then
                // hidden.
                Off(On<Button>(On<Image>(g, wasd + "/" + name)));
            }
        }

        //饱腹度条与百分比
        foreach (string name in new[] { "RedDegree", "BlueDegree" })
        {
            // The Animator object is hidden, while its Slider child still gets its component.
            On<Slider>(Off(On<Animator>(g, name)), "Slider");
        }
        foreach (string name in new[] { "MyPercent", "RivalPercent" })
        {
            Off(On<Text>(g, name));
        }

        //开场窗口、倒计时、上菜提示、结果
        Transform window = Off(g, "TwoPlayerStartWindow");
        On<Text>(window, "StartTheme");
        On<Text>(window, "StartMenu");
        Off(On<Image>(g, "Countdown"));
        Off(g, "Qipao");
        On<Text>(Off(g, "ServingTime"), "Text");
        foreach (string name in new[] { "LevelResultOne", "LevelResultTwo", "StopOne", "StopTwo" })
        {
            Off(On<Image>(g, name));
        }
        foreach (string name in new[] { "ComboOne", "ComboTwo" })
        {
            On<Image>(Off(On<Animator>(g, name)), "Image");
        }
        foreach (string name in new[] { "SwitchMy", "SwitchRival" })
        {
            Transform sw = Off(g, name);
            On<Image>(sw, "Image");
            On<Text>(sw, "Num");
        }

        //特效
        foreach (string name in new[] { "Fire", "Bowen1", "Bowen2", "ParticleOne", "ParticleTwo", "LvMy", "HeiMy", "LvRival", "HeiRival" })
        {
            Off(On<ParticleSystem>(g, name));
        }
        game.SetActive(false);
    }

    /// <summary>
    /// Places one chopstick at y with the given rotation and layer, adds its collider, tip and two
    /// halves, and hides it.
    /// </summary>
    static void Chopsticks(Transform g, string name, string tip, int layer, float y, float angle)
    {
        Transform chop = On<Animator>(g, name);
        chop.localPosition = new Vector3(0, y, 0);
        chop.localEulerAngles = new Vector3(0, 0, angle);
        chop.gameObject.layer = layer;
        BoxCollider box = chop.gameObject.AddComponent<BoxCollider>();
        // Centre y 40 with height 300 spans y -110 to 190, stopping short of the tip at 200.
        box.center = new Vector3(0, 40, -1);
        box.size = new Vector3(100, 300, 0);
        On<Image>(chop, tip).localPosition = new Vector3(0, TipLength, 0);
        // The halves One and Two sit 50 units left and right of the pivot.
        On<Image>(chop, "One").localPosition = new Vector3(-50, 5, 0);
        On<Image>(chop, "Two").localPosition = new Vector3(50, 5, 0);
        chop.gameObject.SetActive(false);
    }
}
