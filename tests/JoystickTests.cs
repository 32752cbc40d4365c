// 虚拟摇杆: YaoGan_ (摇杆底盘) 与 UsingYaoGan (随摇杆移动的物体), 按 README 的方式放置
using System.Reflection;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>
/// Builds a joystick pad and a follower by hand, with no scene. The pad's viewport width sets the
/// radius. The follower's private fields are set by reflection to the pad and to its own
/// RectTransform. A drag is simulated by writing the knob position and calling On_Move, then frames
/// are run to see how far the follower moved.
/// </summary>
public class JoystickTests
{
    [Fact]
    public void KnobStaysInsidePadAndObjectFollowsIt()
    {
        Engine.Reset();
        GameObject pad = new GameObject("YaoGan");
        RectTransform viewport = new GameObject("Viewport").GetComponent<RectTransform>();
        viewport.SetParent(pad.transform);
        RectTransform joy = new GameObject("Joy").GetComponent<RectTransform>();
        joy.SetParent(viewport);
        viewport.sizeDelta = new Vector2(200, 120);
        YaoGan_ yaoGan = pad.AddComponent<YaoGan_>();
        yaoGan.rectT_Viewport = viewport;
        yaoGan.rectT_Joy = joy;

        GameObject player = new GameObject("Player");
        UsingYaoGan usingYaoGan = player.AddComponent<UsingYaoGan>();
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        typeof(UsingYaoGan).GetField("rectPlayer", flags).SetValue(usingYaoGan, player.GetComponent<RectTransform>());
        typeof(UsingYaoGan).GetField("yaoGan_C", flags).SetValue(usingYaoGan, yaoGan);
        Engine.Frame();

        // 拖出半径 (视口宽度的一半 = 100) 之外: 拉回到圆上, 方向不变
        joy.anchoredPosition = new Vector2(300, 400);
        // (300, 400) is 500 long, so it is scaled down to radius 100 along the same direction:
        // (60, 80).
        yaoGan.On_Move(joy);
        Assert.Equal(60f, joy.anchoredPosition.x, 3);
        Assert.Equal(80f, joy.anchoredPosition.y, 3);

        // 每帧移动 偏移/5 * deltaTime: 一秒 (60 帧) 移动 (12, 16)
        Engine.Run(1f);
        // (60, 80) / 5 = (12, 16) per second.
        Assert.Equal(12f, player.transform.position.x, 3);
        Assert.Equal(16f, player.transform.position.y, 3);

        // 半径之内不动
        joy.anchoredPosition = new Vector2(-30, 0);
        yaoGan.On_Move(joy);
        Assert.Equal(-30f, joy.anchoredPosition.x);
    }
}
