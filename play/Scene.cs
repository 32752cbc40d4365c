// 唯一的场景: Canvas (CanvasScaler, CanvasMgr, AudioMgr, SpawnPool + PoolMgr) 和其子物体 Loading (scene.md §1)
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

public static class Scene
{
    public const string AssetPath = "Scene/Canvas";

    public static void Register()
    {
        GameObject canvas = Engine.NewAsset(AssetPath);
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<CanvasMgr>();
        canvas.AddComponent<AudioMgr>();
        canvas.AddComponent<PathologicalGames.SpawnPool>();
        canvas.AddComponent<PoolMgr>();

        //加载界面
        Transform loading = canvas.transform.Find("Loading");
        loading.gameObject.AddComponent<LoadingMgr>();
        loading.gameObject.AddComponent<Animator>();
        loading.Find("Slider").gameObject.AddComponent<Slider>();
        loading.Find("Text").gameObject.AddComponent<Text>();
        Transform changeToStart = loading.Find("ChangeToStart");
        changeToStart.gameObject.AddComponent<Button>();
        changeToStart.Find("Image").gameObject.AddComponent<Image>();
        changeToStart.gameObject.SetActive(false);

        //登录提示
        Transform tips = loading.Find("Tips");
        tips.Find("TipsAnima").gameObject.AddComponent<Animator>();
        tips.Find("TipsAnima/TipsResult/TipsResultText").gameObject.AddComponent<Text>();
        tips.gameObject.SetActive(false);
    }
}
