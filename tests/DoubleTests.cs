// 双人对战 (LayOutCtrl 的启动, 骰子, 胜负计数); 每个工作一个测试, 然后是它们依靠的规则
// 筷子 (play/GamePrefab.cs): 锅宽 700; 红方轴点距锅心 R1 = 700·31/40, 蓝方 R2 = 700·31/43.5; 尖端再朝锅心 200
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

public class DoubleTests
{
    const string Game = "Canvas/Game/";

    static LayOutCtrl M { get { return Find("Canvas/Game").GetComponent<LayOutCtrl>(); } }

    static T Get<T>(string field)
    {
        // Reaches public and private instance fields alike. If the name is missing, GetField
        // returns null and the call throws; a wrong T fails at the cast.
        return (T)typeof(LayOutCtrl).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(M);
    }

    static void Set(string field, object value)
    {
        typeof(LayOutCtrl).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(M, value);
    }

    static float Bar(string name)
    {
        return Find(Game + name + "/Slider").GetComponent<Slider>().value;
    }

    //新存档, 主界面, 双人对战; 随机数从 seed 开始
    static string ToDouble(int seed)
    {
        string save = Menu();
        // Seeding after Menu and before DefenPlay makes the dice, rolls and food placement that
        // follow repeatable.
        UnityEngine.Random.InitState(seed);
        Run("call Canvas/Start DefenPlay");
        return save;
    }

    //两边都摇头像 (新存档装备的是头像 5000 与筷子 1000), 准备, 倒计时 3 秒, 上菜 1 秒, 煮熟 3 秒
    static void Ready()
    {
        // Both rolls start before the 126-frame wait, so they spin together. At 60 frames a
        // second, the 480 frames after both sides are ready cover the 3 + 1 + 3 seconds with one
        // to spare.
        Run("call Canvas/Game StartRedRivalInvoke", "call Canvas/Game StartBlueRivalInvoke", Wait(126),
            "call Canvas/Game RedReady", "call Canvas/Game BlueReady", Wait(480));
    }

    //按住 frames 帧 (每个命令之后都运行一帧, "wait 0" 也是一帧)
    static void Hold(string button, int frames)
    {
        Run("down " + button);
        // With frames = 1, the down command's own frame is the only held frame. For more frames,
        // the wait fills the frames between down and up.
        if (frames > 1)
        {
            Run(Wait(frames - 2));
        }
        Run("up " + button);
    }

    //玩家 1 (红, 下) 或 2 (蓝, 上) 用 A/D 转到一个熟了的格子, 按住 W 推到尖端在格子上, 松开; 返回格子名
    static string Grab(int player, string only = null)
    {
        Transform pot = Find(Game + "Pot");
        Transform chop = Find(Game + (player == 1 ? "ChopsticksOne" : "ChopsticksTwo"));
        string wasd = Game + (player == 1 ? "WASD/" : "WASD_2P/");
        // Distance from the pot centre to the pivot is 542.5 for red and about 498.9 for blue.
        // Job4 expects ChopsticksOne to reset to y = −542.5.
        float r = player == 1 ? 700 * 31f / 40f : 700 * 31f / 43.5f;
        Transform best = null;
        for (int i = 0; i < pot.childCount; i++)
        {
            Transform c = pot.GetChild(i);
            bool near = player == 1 ? c.localPosition.y < 0 : c.localPosition.y > 0;
            // A cell counts as cooked when it is active, on layer 8 and has a child. By default
            // only the player's own half is searched: red y < 0, blue y > 0. The cell nearest the
            // centre wins. Passing only ignores the half and matches the cell by name.
            if ((only == null ? near : c.name == only) && c.gameObject.activeSelf && c.gameObject.layer == 8 && c.childCount > 0
                && (best == null || c.localPosition.magnitude < best.localPosition.magnitude))
            {
                best = c;
            }
        }
        Assert.True(best != null, "no cooked food for player " + player);
        Vector3 p = best.localPosition;
        bool nearSide = player == 1 ? p.y < 0 : p.y > 0;
        // Target angle in degrees from the player's straight-ahead direction. A cell past the
        // centre uses the mirrored formula. Example: red aiming at (100, −100) gives atan2(100,
        // 100) = 45.
        float want = ((player == 1) == nearSide ? MathF.Atan2(p.x, -p.y) : MathF.Atan2(-p.x, p.y)) * 180f / MathF.PI;
        float now = chop.localEulerAngles.z - (player == 1 ? 0 : 180);
        // Blue's chopstick is rotated half a turn, so 180 comes off first. Angles above 180 then
        // become negative, making turn the short signed difference in whole degrees.
        int turn = (int)Math.Round(want - (now > 180 ? now - 360 : now));
        if (turn != 0)
        {
            // Each held frame turns one degree, as Job4's readings of 1 and 13 show. A positive
            // turn uses D.
            Hold(wasd + (turn > 0 ? "ButtonD" : "ButtonA"), Math.Abs(turn));
        }
        Run("wait 0");
        // The tip starts 200 past the pivot and must reach r − |p| (near side) or r + |p| (far
        // side). Each W frame covers 2% of r. Example: red, near cell with |p| = 100: (1 −
        // 300/542.5)/0.02 = 22.35, which rounds to 22 frames.
        Hold(wasd + "ButtonW", (int)Math.Round((1 - (200 + (nearSide ? 1 : -1) * p.magnitude) / r) / 0.02f));
        return best.name;
    }

    [Fact]
    public void Job1_DiceRivalsReadyCountdownServing()
    {
        ToDouble(1);
        Assert.True(Active(Game + "Match"));
        Assert.True(Active("Canvas/UI/Dice"));
        Assert.False(Active(Game + "ChopsticksOne"));
        Assert.Equal("请输入惩罚", Text("Canvas/UI/Dice/DiceInput/Placeholder"));

        //骰子: 2 秒后从奖励 500..505 中选一条
        Run("call Canvas/UI PressDice", Wait(150));
        string dice = Find("Canvas/UI/Dice/DiceInput").GetComponent<InputField>().text;
        Assert.Contains(dice, GD.m_Reward_Dic.Values.Select(r => r.description));

        //摇头像 2 秒, 选一个已解锁的头像和筷子 (新存档只有 5000 与 1000)
        Run("call Canvas/Game StartRedRivalInvoke", "call Canvas/Game StartBlueRivalInvoke", Wait(126));
        // A new save has only avatar 5000 and chopsticks 1000 unlocked, so the rolls land on them
        // whatever the seed.
        Assert.Equal("小胖", Text(Game + "Match/RedName"));
        Assert.Equal("5000", Sprite(Game + "Match/BlueAvatar"));
        Assert.Equal("1000spr", Sprite(Game + "ChopsticksTwo/One"));

        Run("call Canvas/Game RedReady");
        // Sprite suffix 1 marks a side as ready and 0 as waiting. One ready side alone keeps Match
        // open.
        Assert.Equal("btn_zhunbei1", Sprite(Game + "Match/RedReady"));
        Assert.Equal("btn_zhunbei0", Sprite(Game + "Match/BlueReady"));
        Assert.True(Active(Game + "Match"));
        Run("call Canvas/Game BlueReady");
        Assert.False(Active(Game + "Match"));
        Assert.False(Active("Canvas/UI/Dice"));
        Assert.True(Active(Game + "ChopsticksOne"));
        Assert.True(Active(Game + "WASD_2P/ButtonW"));
        Assert.True(Active(Game + "TwoPlayerStartWindow"));
        Assert.False(string.IsNullOrEmpty(Text(Game + "TwoPlayerStartWindow/StartTheme")));
        Assert.False(Find("Canvas/UI/2PPause").GetComponent<Button>().enabled);

        //倒计时 3 → 0, 然后第一次上菜
        Run(Wait(30));
        Assert.Equal("img_2", Sprite(Game + "Countdown"));
        Run(Wait(150));
        Assert.False(Active(Game + "TwoPlayerStartWindow"));
        Assert.True(Find("Canvas/UI/2PPause").GetComponent<Button>().enabled);
        Assert.Equal("第一次上菜", Text(Game + "ServingTime/Text"));
        Run(Wait(62));
        Assert.Equal(GD.m_SettingInfo.GridNum, Foods());
    }

    //锅里有食物的格子
    static int Foods()
    {
        Transform pot = Find(Game + "Pot");
        int foods = 0;
        for (int i = 0; i < pot.childCount; i++)
        {
            // A cell counts only if it is active and has a child named Food(Clone).
            foods += pot.GetChild(i).gameObject.activeSelf && pot.GetChild(i).Find("Food(Clone)") != null ? 1 : 0;
        }
        return foods;
    }

    [Fact]
    public void Job2_BothPlayersEatAndClash()
    {
        ToDouble(5);
        Ready();
        //两边同时推到相碰: 打开对抗界面, 由两人连点决定
        Run("down " + Game + "WASD/ButtonW", "down " + Game + "WASD_2P/ButtonW", Wait(36));
        Run("up " + Game + "WASD/ButtonW", "up " + Game + "WASD_2P/ButtonW");
        Assert.True(Get<bool>("isHit"));
        Assert.True(Active("Canvas/Fight"));
        for (int i = 0; i < 3; i++)
        {
            Run("down Canvas/Fight/Two", "up Canvas/Fight/Two");
        }
        Assert.Equal(0.65f, Find("Canvas/Fight/Progress").GetComponent<Scrollbar>().value, 3);
        Run(Wait(180));
        Assert.False(Active("Canvas/Fight"));
        Assert.True(Get<bool>("OneBeatk"));
        Run(Wait(480));
        Assert.False(Get<bool>("isHit"));

        //玩家一吃: 红条 = 饱腹度 / 头像的 Feed_degree
        string one = Grab(1);
        Run(Wait(40));
        float degree = Get<float>("OneDegree");
        Assert.True(degree >= GD.m_Food_Dic[int.Parse(one)].Feed_degree);
        Assert.Equal(degree / GD.m_AI_Dic[5000].Feed_degree, Bar("RedDegree"), 3);
        // MyPercent truncates the fill to a whole percent, e.g. 0.437 shows 43%.
        Assert.Equal((int)(Bar("RedDegree") * 100) + "%", Text(Game + "MyPercent"));
        //玩家一吃的时候玩家二照样能夹
        Assert.True(Get<bool>("EatChopOne"));
        // Player two grabs while EatChopOne is still true, so one side eating does not lock the
        // other.
        Grab(2);
        Run(Wait(40));
        Assert.True(Bar("BlueDegree") > 0);
    }

    [Fact]
    public void Job3_EndTallyRestartAndMenu()
    {
        string save = ToDouble(2);
        Run("type Canvas/UI/Dice/DiceInput 输家跳舞");
        Ready();
        // Snapshot taken before play, so the later compare shows the match wrote nothing to
        // PlayerPrefs.txt.
        string prefs = File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt"));
        //蓝方吃一口, 菜吃完时蓝条高, 蓝方赢
        Grab(2);
        // 300 × 60 frames is 300 seconds at 60 frames a second, long enough for the match to end
        // on its own.
        Run(Wait(300 * 60));
        Assert.True(Active("Canvas/UI/Gameover"));
        Assert.Equal("img_win_lan", Sprite("Canvas/UI/Gameover/Image"));
        Assert.Equal("img_0", Sprite("Canvas/UI/Gameover/RedCount/Image0"));
        Assert.Equal("img_1", Sprite("Canvas/UI/Gameover/BlueCount/Image0"));
        Assert.Equal("输家跳舞", Text("Canvas/UI/Gameover/DiceText"));
        Assert.Equal(prefs, File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")));

        //再来一局: 计数保留, 没有吃的平局算红方赢
        Run("call Canvas/UI ReStartDouble");
        Assert.False(Active("Canvas/UI/Gameover"));
        Assert.True(Active("Canvas/UI/Dice"));
        Assert.True(Active(Game + "Match"));
        // Restart empties the bars but keeps the win counts, as the Image0 digits below show.
        Assert.Equal(0f, Bar("RedDegree"));
        Ready();
        Run(Wait(300 * 60));
        Assert.Equal("img_win_hong", Sprite("Canvas/UI/Gameover/Image"));
        Assert.Equal("img_1", Sprite("Canvas/UI/Gameover/RedCount/Image0"));
        Assert.Equal("img_1", Sprite("Canvas/UI/Gameover/BlueCount/Image0"));
        Assert.Equal("未选择惩罚", Text("Canvas/UI/Gameover/DiceText"));

        //回主界面清零
        Run("call Canvas/UI ToMainStart");
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/Game"));
        Assert.Equal(0, M.vectory_One + M.vectory_Two);
    }

    [Fact]
    public void Job4_PauseContinueRestart()
    {
        ToDouble(3);
        Ready();
        // D goes down on the same frame as pause, so only that one frame turns the chopstick
        // before time stops.
        Run("down " + Game + "WASD/ButtonD", "call Canvas/UI DoublePauseBtn", Wait(60));
        Assert.True(Active("Canvas/UI/2PPauseInterface"));
        Assert.Equal(0f, Time.timeScale);
        // With timeScale at 0, sixty paused frames leave the angle at 1 degree.
        Assert.Equal(1f, Find(Game + "ChopsticksOne").localEulerAngles.z, 2);
        //继续的那一帧与之后的 11 帧又在转
        Run("call Canvas/UI DoublePauseContinueBtn", Wait(10), "up " + Game + "WASD/ButtonD");
        Assert.False(Active("Canvas/UI/2PPauseInterface"));
        Assert.Equal(1f, Time.timeScale);
        // 1 + 12 = 13: one degree per frame again after Continue.
        Assert.Equal(13f, Find(Game + "ChopsticksOne").localEulerAngles.z, 2);

        Grab(1);
        Run(Wait(40), "call Canvas/UI DoublePauseBtn", "call Canvas/UI PauseReStartDouble");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("Canvas/UI/2PPauseInterface"));
        Assert.True(Active("Canvas/UI/Dice"));
        Assert.True(Active(Game + "Match"));
        Assert.False(Active(Game + "ChopsticksOne"));
        Assert.Equal(0f, Bar("RedDegree"));
        // The red chopstick is back at its pivot, −R1 = −542.5, with no push left over.
        Assert.Equal(new Vector3(0, -542.5f, 0), Find(Game + "ChopsticksOne").localPosition);
        Ready();
        Assert.Equal(0f, Bar("RedDegree"));
        Assert.Equal(GD.m_SettingInfo.GridNum, Foods());
    }

    //上菜提示: 第二次起按下一次编号, 第四次 (菜单 Serving_Max = 4) 为最后一次
    [Fact]
    public void ServingBannerCountsEachServing()
    {
        ToDouble(4);
        Ready();
        //两人都不动, 菜一次次上来, 直到结算
        List<string> banners = new List<string>();
        // Samples every 30 frames. 600 × 30 frames equals Job3's 300 × 60 wait, and the loop stops
        // early at game over.
        for (int i = 0; i < 600 && !Active("Canvas/UI/Gameover"); i++)
        {
            Run(Wait(30));
            string banner = Text(Game + "ServingTime/Text");
            if (Active(Game + "ServingTime") && !banners.Contains(banner))
            {
                banners.Add(banner);
            }
        }
        // The first serving's banner shows during Ready, so the collected list starts at the
        // second.
        Assert.Equal("第二次上菜", banners[0]);
        Assert.Equal("最后一次上菜", banners[banners.Count - 1]);
    }

    //夹空: 两边的 Miss 都出现在 Game 下, 按键锁 1 秒
    [Fact]
    public void MissMarkersShowForBothPlayers()
    {
        ToDouble(5);
        Ready();
        // 80 frames of A turn blue 80 degrees away before a 2-frame push that reaches no food.
        Hold(Game + "WASD_2P/ButtonA", 80);
        Hold(Game + "WASD_2P/ButtonW", 2);
        Run(Wait(40));
        Assert.True(Active(Game + "Miss(Clone)"));
        Assert.True(Commands.Find("Canvas/Single/Miss(Clone)") == null);
        // A shade of 0.5 marks the locked W button; 60 frames later it is back to 1.
        Assert.Equal(0.5f, Shade(Game + "WASD_2P/ButtonW"));
        Run(Wait(60));
        Assert.Equal(1f, Shade(Game + "WASD_2P/ButtonW"));
    }

    //吃满 (饱腹度 ≥ 头像 Feed_degree) 先赢: "吃饱" 1 秒, 然后结算
    [Fact]
    public void FullBarWinsAtOnce()
    {
        ToDouble(5);
        Ready();
        // Preloading blue's degree lets the single bite below cross the full threshold.
        Set("TwoDegree", 118f);
        Grab(2);
        Run(Wait(40));
        Assert.True(Active(Game + "LevelResultTwo"));
        Assert.Equal(1f, Bar("BlueDegree"));
        Run(Wait(62));
        Assert.True(Active("Canvas/UI/Gameover"));
        Assert.Equal("img_win_lan", Sprite("Canvas/UI/Gameover/Image"));
        Assert.Equal(1, M.vectory_Two);
    }

    //每格都上了菜: 要移动的菜旁边没有空格, 就留在原处, 对战照常
    [Fact]
    public void FoodWithNoFreeCellBesideItStaysPut()
    {
        ToDouble(5);
        Set("fillingValue", Get<List<Transform>>("m_foodItem").Count);
        Ready();
        Run(Wait(600));
        // After 600 frames the count has not dropped, so no food vanished for lack of a free
        // neighbouring cell.
        Assert.Equal(Get<List<Transform>>("m_foodItem").Count, Foods());
    }

    //没摇头像的一边用自己装备的头像和筷子
    [Fact]
    public void SidesThatDidNotRollUseEquipped()
    {
        ToDouble(6);
        Run("call Canvas/Game RedReady", "call Canvas/Game BlueReady");
        // Neither side rolled, so both use the new save's equipped avatar 5000 and chopsticks
        // 1000.
        Assert.Equal(5000, Get<int>("redId"));
        Assert.Equal(1000, M.blueChopId);
        Assert.Equal("1000spr", Sprite(Game + "ChopsticksOne/Two"));
    }

    //特殊食物被夹起后扔向对方: 命中 (100 − missSp 的机会) 时对方进入特殊状态, 否则对方 "得意"
    [Fact]
    public void SpecialFoodIsThrownAtTheOtherPlayer()
    {
        string special = null;
        // Tries seeds 1, 2, 3 and on until foodSp lands on red's half, where Grab(1, special) can
        // reach it.
        for (int seed = 1; special == null; seed++)
        {
            ToDouble(seed);
            Ready();
            Transform sp = Get<Transform>("foodSp");
            special = sp != null && sp.localPosition.y < 0 ? sp.name : null;
        }
        Assert.Equal(special, Grab(1, special));
        Run(Wait(75));
        Assert.True(Get<bool>("isGetSpMiss"));
        // A roll below 100 − missSp is a hit. For example, if missSp were 20, a roll under 80
        // would hit.
        bool hit = Get<int>("SpMissValue_One") < 100 - GD.m_AI_Dic[5000].missSp;
        Assert.Equal(hit, Get<bool>("isRivalEatsp"));
        // On a hit, food 10026 shows SwitchRival, and any other special greys blue's W button to
        // 0.5.
        if (hit && special == "10026")
        {
            Assert.True(Active(Game + "SwitchRival"));
        }
        else if (hit)
        {
            Assert.Equal(0.5f, Shade(Game + "WASD_2P/ButtonW"));
        }
        Run(Wait(330));
        Assert.False(Get<bool>("isRivalEatsp"));
    }
}
