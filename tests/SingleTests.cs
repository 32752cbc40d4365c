// 单人对战 (SingleMgr 的启动与 InitAI, Fighter, 结算与之后); 每个工作一个测试, 然后是它们依靠的规则
// 筷子 (play/SinglePrefab.cs): 轴点距锅心 525, 尖端再朝锅心 260; 推到 T 时尖端距锅心 525(1−T)−260
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>
/// Drives single-player matches through TestGame's command runner and reads or writes SingleMgr's
/// fields by reflection. Each test boots its own save, so M has to be looked up again after any
/// reboot.
/// </summary>
public class SingleTests
{
    const string Single = "Canvas/Single/";
    const string W = "Canvas/Single/WASD/ButtonW";

    /// <summary>
    /// Resolved on every access instead of cached, so it returns the SingleMgr of the game booted
    /// most recently.
    /// </summary>
    static SingleMgr M { get { return Find("Canvas/Single").GetComponent<SingleMgr>(); } }

    /// <summary>
    /// Looks the field up by name on the instance, public or not. A misspelled name makes GetField
    /// return null and the call throws; a wrong T fails the cast.
    /// </summary>
    static T Get<T>(string field)
    {
        return (T)typeof(SingleMgr).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(M);
    }

    static void Set(string field, object value)
    {
        typeof(SingleMgr).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(M, value);
    }

    //新存档的主界面; 随机数从 5 开始
    static string ToMenu()
    {
        string save = Menu();
        // Seeded after Menu so the guide and login use no random values, and the rival roll and
        // servings repeat on every run.
        Random.InitState(5);
        return save;
    }

    //难度 1 的关卡在开局前改表: 食物不动; still 时对手也不转不失手 (于是不动)
    static void Levels(bool still)
    {
        // Only the difficulty-1 table is changed, and this has to happen before SinglePlay starts
        // the match that uses it.
        foreach (Level level in GD.m_Level_Dic_1.Values)
        {
            level.foodMoveChance = 0;
            level.chopSpeed = still ? 0 : level.chopSpeed;
            level.miss = still ? 0 : level.miss;
        }
    }

    //从主界面开一局, 到第一道菜煮熟
    static void ToCooked()
    {
        // 7.1 seconds covers the rival roll, the start window, the countdown and the first
        // serving; the next 3.1 seconds lets that food cook, the same timeline Job1 checks.
        Run("call Canvas/Start SinglePlay", "wait 7.1", "wait 3.1");
    }

    static void Hold(string button, int frames)
    {
        // The press is the down command plus frames − 1 waited frames. Zero or a negative count
        // presses nothing, so Grab with a turn of 0 does not turn.
        if (frames > 0)
        {
            Run("down " + button);
            if (frames > 1)
            {
                Run(Wait(frames - 1));
            }
            Run("up " + button);
        }
    }

    //转到对准 cell, 按住 W 让尖端到 cell 上, 松开; 够不到时返回 false
    static bool Grab(Transform cell)
    {
        // The tip lies on the chopstick's line through the pot centre, so a cell above the centre
        // is reached from the opposite bearing with the tip past the centre. That is why the atan2
        // arguments are mirrored for p.y ≥ 0.
        Vector3 p = cell.localPosition;
        float r = new Vector2(p.x, p.y).magnitude;
        float phi = (p.y < 0 ? System.MathF.Atan2(p.x, -p.y) : System.MathF.Atan2(-p.x, p.y)) * Mathf.Rad2Deg;
        Vector3 now = Find(Single + "ChopsticksOne").localPosition;
        float speed = GD.m_AI_Dic[GD.curUsingAvatar].moveSpeed;
        // Treats moveSpeed as degrees per held frame. The current bearing is measured from
        // straight below the pot, like phi.
        int turn = Mathf.RoundToInt((phi - System.MathF.Atan2(now.x, -now.y) * Mathf.Rad2Deg) / speed);
        // Solves 525(1−T)−260 = r for a near cell and = −r for a far one, at 0.02 of T per frame
        // of W. For example, r = 100 near gives T = 1 − 360/525 ≈ 0.314, or 16 frames; r = 100 far
        // gives T = 1 − 160/525 ≈ 0.695, or 35 frames.
        int push = Mathf.RoundToInt((1 - (p.y < 0 ? r + 260 : 260 - r) / 525) / 0.02f);
        // More than 50 frames would need T above 1, fewer than 1 means the cell is already under
        // the tip, and bearings beyond 80 degrees either side count as out of reach.
        if (push < 1 || push > 50 || Mathf.Abs(phi) > 80)
        {
            return false;
        }
        Hold(turn > 0 ? Single + "WASD/ButtonD" : Single + "WASD/ButtonA", System.Math.Abs(turn));
        Hold(W, push);
        return true;
    }

    //锅里熟了的 (或空的) 格子中第一个够得到、又不是对手目标的, 抓它; 先找近半边的 (推得浅, 不易碰到对手)
    static Transform GrabCell(bool cooked)
    {
        // Pass 0 admits only cells with y < 0 and pass 1 admits any cell, so a reachable near cell
        // always wins.
        for (int pass = 0; pass < 2; pass++)
        {
            foreach (Transform cell in Get<List<Transform>>("m_foodItem"))
            {
                // A cell counts as full when it is active, on layer 8 and has a child; Job1 shows
                // layer 8 appearing once served food has cooked.
                bool full = cell.gameObject.activeSelf && cell.gameObject.layer == 8 && cell.childCount > 0;
                // With cooked false the cell must also be inactive, so an active but uncooked cell
                // is never taken as empty. The cell in cur_food is skipped in both passes.
                if (full == cooked && (cooked || !cell.gameObject.activeSelf) && cell != Get<Transform>("cur_food")
                    && (pass == 1 || cell.localPosition.y < 0) && Grab(cell))
                {
                    return cell;
                }
            }
        }
        // Reached only when neither pass found a reachable cell.
        Assert.Fail("no cell to grab");
        return null;
    }

    static bool Hooked(string name)
    {
        // onDown is null while the WASD buttons are locked, as Job2 and the special-food test
        // check.
        return Find(Single + "WASD/" + name).GetComponent<EventTriggerListener>().onDown != null;
    }

    //等吃的动画 (筷子移出屏幕) 结束
    static void EatenUp()
    {
        // Polls every half second for at most 40 rounds, or 20 seconds, and returns without
        // failing if the flag never clears.
        for (int i = 0; i < 40 && Get<bool>("EatChopOne"); i++)
        {
            Run("wait 0.5");
        }
    }

    //一局立刻结束: 一方的饱食度满
    static void End(bool won)
    {
        // 10000 is far beyond any bar, so the match ends at the next check; 1.2 seconds gives the
        // result screen time to open.
        Set(won ? "player_Degree" : "AI_Degree", 10000f);
        Run("wait 1.2");
        Assert.True(Active("Canvas/UI/SingleGameover"));
    }

    [Fact]
    public void Job1_SinglePlayRollsRivalThenStartWindowCountdownAndFirstServing()
    {
        // Timeline from SinglePlay: the rival avatar is rolled by 1.6 s, the chopsticks and start
        // window appear by 2.6 s, the countdown ends about 4 s later, food is served 0.6 s after
        // the banner and cooks 3.1 s after that.
        ToMenu();
        Run("call Canvas/Start SinglePlay");
        Assert.False(Active("Canvas/Start"));
        Assert.True(Active(Single + "Match/BlueAvatar"));
        Assert.False(Active(Single + "ChopsticksOne"));
        Run("wait 1.6");
        Level level = M.level_Dic[M.currentLevel_ID];
        // Same compares references, so the avatar must show the very sprite of the rolled rival.
        Assert.Same(GD.m_AI_Dic[level.rival_ID].fightSpr.icon, Find(Single + "Match/BlueAvatar").GetComponent<Image>().sprite);
        Run("wait 1");
        Assert.True(Active(Single + "ChopsticksOne") && Active(Single + "WASD/ButtonW"));
        Assert.Equal(GD.m_Title_Dic[level.title_ID].name, Text(Single + "SingleStartWindow/Theme"));
        Assert.Contains(GD.m_Food_Dic[Get<List<int>>("menuFood")[0]].name_CN, Text(Single + "SingleStartWindow/Menu"));
        Assert.Equal(Text(Single + "Match/BlueName"), Text(Single + "SingleStartWindow/RivalName"));
        Assert.True(Active(Single + "Countdown"));
        Assert.False(Find("Canvas/UI/Pause").GetComponent<Button>().enabled);
        Run("wait 4.05");
        Assert.False(Active(Single + "Countdown"));
        Assert.Equal("第一次上菜", Text(Single + "ServingTime/Text"));
        Assert.True(Active(Single + "ServingTime"));
        Run("wait 0.6");
        List<Transform> served = Get<List<Transform>>("m_foodItem").FindAll(c => c.gameObject.activeSelf);
        Assert.Equal(GD.m_SettingInfo.GridNum, served.Count);
        Assert.All(served, c => Assert.Equal("Food(Clone)", c.GetChild(0).name));
        // Fresh servings are on layer 0; cooking moves at least one cell to layer 8 with fudong as
        // the last child of its food.
        Assert.All(served, c => Assert.Equal(0, c.gameObject.layer));
        Run("wait 3.1");
        Assert.Contains(served, c => c.gameObject.layer == 8 && c.GetChild(0).GetChild(c.GetChild(0).childCount - 1).name == "fudong(Clone)");
    }

    [Fact]
    public void Job2_TurnPushAndReleaseEatsCooked_CombosCount_EmptyCellShowsKongAndLocksButtons()
    {
        ToMenu();
        // A still rival never enters the player's path, so every grab lands.
        Levels(true);
        ToCooked();
        for (int bite = 1; bite <= 3; bite++)
        {
            float before = M.myDegreeBar.value;
            // Each of the three bites raises combo_One by one, and the combo badge shows from the
            // third bite on.
            Transform cell = GrabCell(true);
            int id = int.Parse(cell.name);
            Run("wait 0.6");
            Assert.False(cell.gameObject.activeSelf);
            Assert.True(M.myDegreeBar.value > before);
            Assert.Equal(bite, Get<int>("combo_One"));
            // The chopstick's held-item sprite is named by the food id followed by 1.
            Assert.Equal(id + "1", Sprite(Single + "ChopsticksOne/iTems_One"));
            Assert.True(GD.m_Food_Dic[id].food_TotalCount >= 1);
            Assert.Equal(bite >= 3, Active(Single + "ComboOne"));
            // The next grab has to wait until the eating animation brings the chopsticks back.
            EatenUp();
        }

        //锅里有熟的菜时抓空格
        for (int i = 0; i < 100 && !Get<List<Transform>>("m_foodItem").Exists(c => c.gameObject.activeSelf && c.gameObject.layer == 8); i++)
        {
            Run("wait 0.5");
        }
        GrabCell(false);
        Run("wait 0.6");
        Transform miss = Find(Single + "Miss(Clone)");
        Assert.True(miss.gameObject.activeSelf);
        Assert.Equal("kong", miss.GetComponent<Image>().sprite.name);
        Assert.Equal(0, Get<int>("combo_One"));
        // For about a second after a miss the buttons are grey (red 0.5) and unhooked, then they
        // are restored.
        Assert.Equal(0.5f, Shade(Single + "WASD/ButtonA"));
        Assert.False(Hooked("ButtonA") || Hooked("ButtonD") || Hooked("ButtonW"));
        Run("wait 1");
        Assert.Equal(1f, Shade(Single + "WASD/ButtonW"));
        Assert.True(Hooked("ButtonA") && Hooked("ButtonD") && Hooked("ButtonW"));
    }

    //锅不在世界原点时 (画布有偏移), A 键也让筷子在画面里绕着锅转
    [Fact]
    public void TurningCirclesThePotAwayFromTheWorldOrigin()
    {
        ToMenu();
        Levels(true);
        ToCooked();
        // Moving the canvas takes the pot away from the world origin, while local positions about
        // the pot stay comparable.
        Find("Canvas/Single").position += new Vector3(300, 200, 0);
        Hold(Single + "WASD/ButtonA", 30);
        Transform one = Find(Single + "ChopsticksOne");
        // After 30 frames of A the pivot is still on the 525 circle and well to the left, and the
        // chopstick has turned only about z.
        Assert.InRange(new Vector2(one.localPosition.x, one.localPosition.y).magnitude, 524f, 526f);
        Assert.True(one.localPosition.x < -100);
        Assert.Equal(new Vector3(0, 0, 0), new Vector3(one.localEulerAngles.x, one.localEulerAngles.y, 0));
    }

    [Fact]
    public void Job3_FullBarWinsAtOnce_ResultsScreenAndSavesKeptByNextStart()
    {
        string save = ToMenu();
        Levels(true);
        ToCooked();
        // One below the avatar's full value, so the first bite fills the bar and wins at once.
        Set("player_Degree", GD.m_AI_Dic[GD.curUsingAvatar].Feed_degree - 1f);
        Transform cell = GrabCell(true);
        Food food = GD.m_Food_Dic[int.Parse(cell.name)];
        Run("wait 0.6");
        Assert.True(Active(Single + "LevelResultOne"));
        Assert.Equal("chibao", Sprite(Single + "LevelResultOne"));
        Run("wait 1.1");
        Assert.True(Active("Canvas/UI/SingleGameover/WinBack"));
        Assert.True(Active("Canvas/UI/SingleGameover/Continue"));
        Assert.False(Active("Canvas/UI/SingleGameover/RestartAds"));
        Level level = M.level_Dic[M.currentLevel_ID];
        // Gold is the food's create money plus the title, rival and base gold, capped at 100.
        // Points are win plus create integral, capped at 80, starting from a new save.
        int gold = System.Math.Min(100, food.money_Create + GD.m_Title_Dic[level.title_ID].gold + GD.m_AI_Dic[level.rival_ID].gold + GD.m_SettingInfo.Gold);
        int points = System.Math.Min(80, GD.m_SettingInfo.Integral_Win + GD.m_SettingInfo.Integral_Create);
        Assert.Equal(gold, GD.PlayerGold);
        Assert.Equal(points, GD.Playerintegral);
        Assert.Equal(1, GD.curInarow);
        Assert.Equal(1, GD.singleCount);
        Assert.Equal("+1", Text("Canvas/UI/SingleGameover/MainScroll/Viewport/Content/Food0/PlusNum"));
        Run("wait 3");
        // The units-digit image is named img_ plus gold mod 10 once the counting animation has
        // run.
        Assert.Equal("img_" + gold % 10, Sprite("Canvas/UI/SingleGameover/GoldNum/Image0"));

        // Read before rebooting so the count in memory can be compared with the one loaded from
        // the save.
        int eaten = food.food_TotalCount;
        // Passing the save reboots into it without the guide, which shows the results were
        // written.
        Menu(save);
        Assert.Equal(gold, GD.PlayerGold);
        Assert.Equal(points, GD.Playerintegral);
        Assert.Equal(1, GD.curInarow);
        Assert.Equal(1, GD.singleCount);
        Assert.Equal(eaten, GD.m_Food_Dic[food.ID].food_TotalCount);
    }

    //对手自己转、推、吃; 玩家不动, 菜上完时对手的条高 (没满), 对手赢; 输了 2 级的头像降到 1 级, 经验条退到剩下的经验
    [Fact]
    public void Job3_AiEatsByItself_MenuUsedUpGivesTheFullerBar()
    {
        ToMenu();
        PlayerThree avatar = GD.m_AI_Dic[GD.curUsingAvatar];
        // Set before the match so the loss can show the level dropping from 2 to 1.
        avatar.avatar_Level = 2;
        ToCooked();
        // The player never presses anything, so only the rival's bar can rise.
        Run("wait 15");
        Assert.True(M.rivalDegreeBar.value > 0);
        Assert.NotEqual("0%", Text(Single + "RivalPercent"));
        // Waits up to 300 seconds for the menu to run out.
        for (int i = 0; i < 300 && !Active("Canvas/UI/SingleGameover"); i++)
        {
            Run("wait 1");
        }
        Assert.True(Active("Canvas/UI/SingleGameover/LoseBack"));
        Assert.True(M.rivalDegreeBar.value < 1);
        Assert.Equal(GD.m_SettingInfo.Integral_Failure, GD.Playerintegral);
        Assert.Equal(0, GD.curInarow);
        Assert.Equal(1, avatar.avatar_Level);
        Run("wait 2");
        // After the drop, the slider shows the remaining experience as a fraction of level_OneExp.
        Assert.Equal(avatar.avatar_Exp / (float)avatar.level_OneExp, Find("Canvas/UI/SingleGameover/Exp/Slider").GetComponent<Slider>().value);
    }

    //对手总失手: 慢慢转向目标旁边的一格 (转好多帧), 对准了才推
    [Fact]
    public void AiThatMissesPushesTowardACellBesideItsTarget()
    {
        ToMenu();
        // miss 100 makes every rival attempt a miss and chopSpeed 0.5 slows its turning, so
        // turning toward missGridNum takes many frames.
        foreach (Level level in GD.m_Level_Dic_1.Values)
        {
            level.foodMoveChance = 0;
            level.chopSpeed = 0.5f;
            level.miss = 100;
        }
        ToCooked();
        // Steps one frame at a time, for up to 600 frames, until the rival starts pushing.
        for (int i = 0; i < 600 && !Get<bool>("AI_Push"); i++)
        {
            Run(Wait(1));
        }
        Vector3 pot = Find(Single + "Pot").position;
        Vector3 chop = Get<Vector3>("start_point_Two") - pot;
        Vector3 cell = Get<List<Transform>>("m_foodItem")[Get<int>("missGridNum")].position - pot;
        // Compares the horizontal unit component of the chopstick with that of the miss cell. The
        // cell's x is mirrored when cur_food is at or below the pot centre, and the 0.02 tolerance
        // allows for turning in steps.
        float x = (Get<Transform>("cur_food").position.y <= pot.y ? -cell.x : cell.x) / cell.magnitude;
        Assert.InRange(chop.x / chop.magnitude, x - 0.02f, x + 0.02f);
    }

    [Fact]
    public void Job4_ContinueRestartMainAndTheTwoAds()
    {
        ToMenu();
        // Here the rival still turns and eats; only the food stays put.
        Levels(false);
        ToCooked();
        End(true);
        Run("call Canvas/UI ContinueGame");
        Assert.False(Active("Canvas/UI/SingleGameover"));
        Assert.True(Active(Single + "Match"));
        Assert.Equal(0f, M.myDegreeBar.value);
        // Continuing after a win keeps the streak of 1 and empties the bar.
        Assert.Equal(1, M.Inarow);
        Run("wait 7.1", "wait 3.1");
        Assert.Contains(Get<List<Transform>>("m_foodItem"), c => c.gameObject.layer == 8);

        //输了: 看广告保连胜; 广告失败什么也不给
        End(false);
        Assert.Equal(0, GD.curInarow);
        // ad fail makes the next video fail, and the streak and result screen stay as they were.
        Run("call Canvas/UI PressStartViewAds", "ad fail", "call Canvas/UI ShowVideo", "wait 0.1");
        Assert.Equal("广告播放失败!", Text("Canvas/UI/SingleGameover/ViewAds/AdsResult/AdsResultText"));
        Run("call Canvas/UI PrtessAdsResultReturn");
        Assert.Equal(0, GD.curInarow);
        Assert.True(Active("Canvas/UI/SingleGameover"));
        // A successful streak ad brings curInarow back to 1 and starts a new match.
        Run("call Canvas/UI PressStartViewAds", "ad success", "call Canvas/UI ShowVideo", "wait 0.1");
        Assert.Equal("lianshen", com.snow.cn.sdk.demo.activity.ADUtil.LastType);
        Assert.True(Active("Canvas/UI/SingleGameover/ViewAds/AdsResult"));
        Run("call Canvas/UI PrtessAdsResultReturn");
        Assert.Equal(1, GD.curInarow);
        Assert.True(Active(Single + "Match"));
        Run("wait 7.1", "wait 3.1");

        //三倍食材: 这局吃到的食物数再加两倍
        GrabCell(true);
        Run("wait 0.6");
        End(false);
        // Copied before the ad call so the expected gain uses this match's counts.
        Dictionary<int, int> eaten = new Dictionary<int, int>(GD.eatCountSort_Dic);
        int id = 0;
        // Keeps the last key in iteration order that has a positive count; the cooked grab above
        // makes sure there is at least one.
        foreach (KeyValuePair<int, int> pair in eaten)
        {
            id = pair.Value > 0 ? pair.Key : id;
        }
        int before = GD.m_Food_Dic[id].food_TotalCount;
        Run("ad fail", "call Canvas/UI PressStartViewAds_Triple", "wait 0.1");
        Assert.Equal(before, GD.m_Food_Dic[id].food_TotalCount);
        Run("ad success", "call Canvas/UI PressStartViewAds_Triple", "wait 0.1");
        Assert.Equal("shicai", com.snow.cn.sdk.demo.activity.ADUtil.LastType);
        // Success adds twice the match count, so together with the count already added that makes
        // three times.
        Assert.Equal(before + 2 * eaten[id], GD.m_Food_Dic[id].food_TotalCount);

        //重开与回主界面
        Run("call Canvas/UI ReStartSingle");
        // Restarting hides the whole UI canvas and goes straight to the match screen.
        Assert.False(Active("Canvas/UI"));
        Assert.True(Active(Single + "Match"));
        Run("wait 7.1");
        End(true);
        Run("call Canvas/UI ToMainStart");
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/Single"));
        // The start screen shows the same gold as the data, read highest digit first.
        Assert.Equal(GD.PlayerGold.ToString(), Digits("Canvas/Start/Gold"));
    }

    [Fact]
    public void Job5_UnlocksShowAfterTheWinSoundAndAreSaved()
    {
        ToMenu();
        // Chosen so that the win's points bring the integral to exactly 100, after which title 101
        // and rival 5002 are unlocked.
        GD.Playerintegral = 100 - GD.m_SettingInfo.Integral_Win - GD.m_SettingInfo.Integral_Create;
        ToCooked();
        End(true);
        Transform trans = Find("Canvas/UI/UnlockTrans");
        Assert.True(trans.childCount > 0);
        Assert.True(GD.m_Title_Dic[101].unlock);
        Assert.True(GD.m_AI_Dic[5002].unlockCondition);
        Assert.Equal("Unlock(Clone)", trans.GetChild(trans.childCount - 1).name);
        Assert.True(trans.GetChild(trans.childCount - 1).gameObject.activeSelf);
        // The saved Titles string holds one character per title, and index 1 becomes '1'.
        Assert.Equal('1', PlayerPrefs.GetString("Titles")[1]);
        int count = trans.childCount;
        // Closing the newest unlock window destroys it, which leaves one child fewer.
        Run("call Canvas/UI/UnlockTrans/Unlock(Clone) WindowClose", "wait 0.1");
        Assert.Equal(count - 1, trans.childCount);
    }

    /// <summary>
    /// Three wins raise level 3 to 4 and leave level 9 at 9; two wins and a loss lower 5 to 3 and 2
    /// to 1.
    /// </summary>
    [Theory]
    [InlineData(new[] { 1, 1, 1 }, 3, 4)]
    [InlineData(new[] { 1, 1, 1 }, 9, 9)]
    [InlineData(new[] { 1, 1, 0 }, 5, 3)]
    [InlineData(new[] { 1, 1, 0 }, 2, 1)]
    public void Job6_DifficultyAfterMoreThanFiveGames(int[] results, int level, int next)
    {
        ToMenu();
        // A singleCount above five lets single_Result decide the next level when SinglePlay
        // starts.
        GD.singleCount = 6;
        GD.single_Result = new List<int>(results);
        GD.levelInfo = level;
        Run("call Canvas/Start SinglePlay");
        Assert.Equal(next, GD.levelInfo);
        Assert.Equal(next, PlayerPrefs.GetInt("levelinfo"));
        Assert.Equal(next, M.level_Dic[M.currentLevel_ID].difficulty);
        //下一局之前没有打完的一局: 不再变
        Run("call Canvas/UI PauseReStartSingle");
        Assert.Equal(next, GD.levelInfo);
    }

    [Fact]
    public void Job7_PauseStopsContinueResumesRestartAndMainMenu()
    {
        ToMenu();
        ToCooked();
        Transform two = Find(Single + "ChopsticksTwo");
        Run("call Canvas/UI PauseBtn");
        // With timeScale at 0 the rival's chopstick is frozen, which is checked by comparing exact
        // positions after 2 seconds.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Active("Canvas/UI/PauseInterface"));
        Vector3 at = two.position;
        Run("wait 2");
        Assert.Equal(at, two.position);
        Run("call Canvas/UI PauseContinueBtn");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("Canvas/UI/PauseInterface"));
        Run("wait 3");
        Assert.NotEqual(at, two.position);

        // Restarting from pause must set timeScale back to 1 and empty the pot.
        Run("call Canvas/UI PauseBtn", "call Canvas/UI PauseReStartSingle");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active(Single + "Match"));
        Assert.DoesNotContain(Get<List<Transform>>("m_foodItem"), c => c.gameObject.activeSelf);

        // Leaving from pause also restores timeScale before returning to the start screen.
        Run("wait 7.1", "call Canvas/UI PauseBtn", "call Canvas/UI ToMainStart");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/Single"));
    }

    //对手先吃特殊食物 (排在 prefer_Food 前面) 扔过来: 10023 呕吐掉饱食度, 10024 冻住, 10026 左右互换
    [Theory]
    [InlineData(10023)]
    [InlineData(10024)]
    [InlineData(10026)]
    public void SpecialFoodThrownByTheRivalHitsThePlayer(int special)
    {
        ToMenu();
        // Only the chosen special gets probability 1; the others from 10023 to 10026 get 0.
        for (int id = 10023; id <= 10026; id++)
        {
            GD.m_Food_Dic[id].food_probability = id == special ? 1 : 0;
        }
        foreach (Level level in GD.m_Level_Dic_1.Values)
        {
            // Every serving then holds a special food, and missSp 0 stops the rival from missing
            // it.
            level.spFoodCount = level.servingCount;
        }
        foreach (PlayerThree ai in GD.m_AI_Dic.Values)
        {
            ai.missSp = 0;
        }
        Levels(false);
        ToCooked();
        // Half full, so vomiting has degree to take away.
        Set("player_Degree", 50f);
        // Polls for up to 20 seconds until spMgr leaves idle; its ToString gives the effect name.
        for (int i = 0; i < 200 && Get<object>("spMgr").ToString() == "idle"; i++)
        {
            Run("wait 0.1");
        }
        string effect = Get<object>("spMgr").ToString();
        if (special == 10026)
        {
            Assert.Equal("changeMy", effect);
            Assert.True(Active(Single + "SwitchMy"));
            float x = Find(Single + "ChopsticksOne").position.x;
            // With the sides swapped, holding D moves the chopstick left.
            Hold(Single + "WASD/ButtonD", 10);
            Assert.True(Find(Single + "ChopsticksOne").position.x < x);
        }
        else
        {
            Assert.Equal(special == 10023 ? "vomitMy" : "havoc", effect);
            Assert.False(Hooked("ButtonW"));
            Assert.Equal(0.5f, Shade(Single + "WASD/ButtonW"));
            Run("wait 1");
            Assert.Equal(special == 10023, Get<float>("player_Degree") < 50f);
        }
        // Five seconds later every effect has ended: W is hooked again and btnA holds ButtonA
        // again, so the swap has been undone.
        Run("wait 5");
        Assert.Equal("idle", Get<object>("spMgr").ToString());
        Assert.True(Hooked("ButtonW"));
        Assert.Equal("ButtonA", Get<Button>("btnA").name);
    }

    //对手停在锅边推进来的位置, 玩家直推碰到它: beat 100 击退, 否则开对抗; Fighter 决定
    [Theory]
    [InlineData(100, 0f, 0, "twoBack")]
    [InlineData(0, 0f, 3, "two")]
    [InlineData(0, 0.1f, 0, "one")]
    public void ClashKnocksBackOrOpensTheFightThatFighterDecides(int beat, float fightClick, int presses, string loser)
    {
        // beat 100 knocks the rival back without a fight; otherwise the Fight canvas opens. Three
        // presses against fightClick 0 beat the rival, and no presses against fightClick 0.1 lose.
        ToMenu();
        GD.m_Chop_Dic[GD.curUsingChop].beat = beat;
        foreach (Level level in GD.m_Level_Dic_1.Values)
        {
            level.fightClick = fightClick;
        }
        Run("call Canvas/Start SinglePlay", "wait 7.1");
        Transform two = Find(Single + "ChopsticksTwo");
        Vector3 origin = two.position;
        // Moving the rival 350 units down in world space puts it in the path of the player's
        // straight push.
        two.position = origin - new Vector3(0, 350, 0);
        Hold(W, 30);
        if (beat == 100)
        {
            Assert.False(Active("Canvas/Fight"));
            Run("wait 0.1");
            Assert.True(Get<bool>("TwoBeatk"));
            return;
        }
        Assert.True(Active("Canvas/Fight"));
        // The progress bar mirrors Fighter's sco_value.
        Assert.Equal(Find("Canvas/Fight").GetComponent<Fighter>().sco_value, Find("Canvas/Fight/Progress").GetComponent<Scrollbar>().value);
        Assert.True(Active("Canvas/Fight/One") && !Active("Canvas/Fight/Two"));
        for (int i = 0; i < presses; i++)
        {
            Run("down Canvas/Fight/One", "up Canvas/Fight/One");
        }
        Run("wait 0.5");
        float balance = Find("Canvas/Fight").GetComponent<Fighter>().sco_value;
        // Below 0.5 the rival lost; above 0.5 the player lost.
        Assert.True(loser == "two" ? balance < 0.5f : balance > 0.5f);
        Run("wait 3");
        Assert.False(Active("Canvas/Fight"));
        Assert.True(Get<bool>(loser == "two" ? "TwoBeatk" : "OneBeatk"));
        // Waits up to 300 frames for the knockback to finish, after which the loser's pivot is
        // back on the 525 circle.
        for (int i = 0; i < 300 && Get<bool>(loser == "two" ? "TwoBeatk" : "OneBeatk"); i++)
        {
            Run(Wait(1));
        }
        Vector3 back = Find(Single + (loser == "two" ? "ChopsticksTwo" : "ChopsticksOne")).localPosition;
        Assert.InRange(new Vector2(back.x, back.y).magnitude, 524f, 526f);
    }
}
