// 测试共用: 引擎状态是静态的, 测试不能并行; 启动游戏, 输入命令, 按路径找物体
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestGame.DeleteSaves]

/// <summary>
/// Wraps the game's command console. Engine state is global, so these helpers assume only one test
/// runs at a time.
/// </summary>
static class TestGame
{
    public static GlobalData GD { get { return GlobalData.Instance; } }

    //本测试建的临时存档目录, 测试结束时删掉
    static readonly List<string> s_Saves = new List<string>();

    /// <summary>
    /// Registered on the assembly, so After runs when each test finishes and recursively deletes
    /// every save directory Boot created.
    /// </summary>
    public class DeleteSavesAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            s_Saves.ForEach(save => Directory.Delete(save, true));
            s_Saves.Clear();
        }
    }

    //启动游戏 (默认一个新的空存档目录), 返回存档目录
    public static string Boot(string save = null)
    {
        if (save == null)
        {
            // Each new save gets its own temporary directory, recorded so it can be deleted.
            save = Directory.CreateTempSubdirectory("game").FullName;
            s_Saves.Add(save);
        }
        global::Boot.Start(save);
        return save;
    }

    //启动并登录; 新存档走完六步引导, name 不为 null 时输入名字并确认
    public static string Menu(string save = null, string name = "")
    {
        // Only a save created here counts as new; rebooting an existing one skips the guide and
        // the name.
        bool first = save == null;
        save = Boot(save);
        Run("call Canvas/Loading changeToStart");
        for (int i = 0; first && i < 6; i++)
        {
            Run("call Canvas/Guide PressTouch");
        }
        if (first && name != null)
        {
            // name defaults to "" and is typed as given; null leaves the name dialog unanswered.
            Run("type Canvas/UI/InputName/Input/NameInput " + name, "call Canvas/UI PressInputNameConfirm");
        }
        return save;
    }

    //依次执行命令; 不应有 "error: ..." 行 (坏的命令或游戏脚本抛出的异常)
    public static void Run(params string[] commands)
    {
        // Every command writes to one buffer that is checked once after the last command, so an
        // error from any step fails the call.
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Commands.Execute(command, output);
        }
        Assert.DoesNotContain("error:", output.ToString());
    }

    //等 frames 帧的命令
    public static string Wait(int frames)
    {
        // Invariant culture keeps the decimal point a dot; for example, 30 frames gives "wait
        // 0.5".
        return "wait " + (frames / 60f).ToString(CultureInfo.InvariantCulture);
    }

    public static Transform Find(string path)
    {
        GameObject go = Commands.Find(path);
        // Fails with the path here instead of with a null reference later.
        Assert.True(go != null, "no object " + path);
        return go.transform;
    }

    public static bool Active(string path)
    {
        GameObject go = Commands.Find(path);
        // A missing object counts as inactive, and activeInHierarchy also requires all parents to
        // be active.
        return go != null && go.activeInHierarchy;
    }

    public static string Text(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    //金币或积分的数字 (高位在前, 隐藏的位不算)
    public static string Digits(string panel)
    {
        string s = "";
        // Goes from Image4 down to Image0 and skips hidden images; Substring(4) removes the img_
        // prefix, so visible img_5 and img_7 at Image1 and Image0 give "57".
        for (int i = 4; i >= 0; i--)
        {
            if (Active(panel + "/Image" + i))
            {
                s += Sprite(panel + "/Image" + i).Substring(4);
            }
        }
        return s;
    }

    //图片颜色的红色分量 (按键锁住时变灰 0.5)
    public static float Shade(string path)
    {
        return Find(path).GetComponent<Image>().color.r;
    }

    public static string Sprite(string path)
    {
        Sprite sprite = Find(path).GetComponent<Image>().sprite;
        // An image with no sprite gives "".
        return sprite == null ? "" : sprite.name;
    }
}
