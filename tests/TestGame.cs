// 测试共用: 引擎状态是静态的, 测试不能并行; 启动游戏, 输入命令, 按路径找物体
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestGame
{
    //启动游戏 (默认一个新的空存档目录), 返回存档目录
    public static string Boot(string save = null)
    {
        save = save ?? Directory.CreateTempSubdirectory("game").FullName;
        global::Boot.Start(save);
        return save;
    }

    //依次执行命令, 返回输出 (show 的屏幕, 以及 "error: ..." 行: 坏的命令或游戏脚本抛出的异常)
    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
        {
            Commands.Execute(command, output);
        }
        return output.ToString();
    }

    public static Transform Find(string path)
    {
        GameObject go = Commands.Find(path);
        Assert.True(go != null, "no object " + path);
        return go.transform;
    }

    public static bool Active(string path)
    {
        GameObject go = Commands.Find(path);
        return go != null && go.activeInHierarchy;
    }
}
