// 启动: 空的世界, 存档目录, 预制体, Open/Close 动画, 场景 Canvas, Loading 动画结束事件 AnimaOver, 直到加载完毕
using System.Reflection;
using com.snow.cn.sdk.demo.activity;
using UnityEngine;
using UnityHost;

public static class Boot
{
    public static void Start(string saveFolder)
    {
        // Engine.Reset runs first, then GlobalData's non-public static m_Instance is set to null
        // through reflection, so the next use of GlobalData in this run does not find the earlier
        // instance.
        Engine.Reset();
        //新的进程: 单例与 SDK 的回答回到初始
        typeof(GlobalData).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        // Both answers start as "success"; the ad and signin commands in Commands replace them
        // later.
        ADUtil.Answer = "success";
        VivoOfflineSdkImp.LoginAnswer = "success";
        Engine.SaveFolder = saveFolder;

        Scene.Register();
        Screens.Register();
        SinglePrefab.Register();
        GamePrefab.Register();
        // Removing before adding leaves exactly one Clip handler, even if Start runs more than
        // once in a process.
        Engine.Triggered -= Clip;
        Engine.Triggered += Clip;

        GameObject canvas = Engine.LoadScene(Resources.Load(Scene.AssetPath) as GameObject);
        // z 100 puts the canvas at the world origin (0,0,100) that the GamePrefab layout is
        // measured from.
        canvas.transform.position = new Vector3(0, 0, 100);

        //Loading 动画播放 1 秒, 其动画事件调用 AnimaOver
        Engine.Run(1f);
        canvas.transform.Find("Loading").GetComponent<LoadingMgr>().AnimaOver();
        CanvasMgr canvasMgr = canvas.GetComponent<CanvasMgr>();
        FieldInfo over = typeof(CanvasMgr).GetField("isLoadingOver", BindingFlags.NonPublic | BindingFlags.Instance);
        // At most 600 more frames run, stopping once CanvasMgr's private isLoadingOver is true; if
        // it never becomes true, Start still returns after the 600th frame.
        for (int i = 0; i < 600 && !(bool)over.GetValue(canvasMgr); i++)
        {
            Engine.Frame();
        }
    }

    //动画片段: "Close" 结束于缩放 0, "Open" 结束于缩放 1
    static void Clip(Animator animator, string trigger)
    {
        // The scale jumps to the clip's end value at once; triggers other than Close and Open
        // leave the scale unchanged.
        if (trigger == "Close")
        {
            animator.transform.localScale = Vector3.zero;
        }
        else if (trigger == "Open")
        {
            animator.transform.localScale = Vector3.one;
        }
    }
}
