// 唯一的场景: Canvas (CanvasScaler, CanvasMgr, AudioMgr, SpawnPool + PoolMgr) 和其子物体 Loading
using UnityEngine;
using UnityEngine.UI;
using UnityHost;
using static Prefab;

public static class Scene
{
    public const string AssetPath = "Scene/Canvas";

    /// <summary>
    /// Builds the Scene/Canvas asset that Boot loads, with Loading as its built child.
    /// </summary>
    public static void Register()
    {
        GameObject canvas = Engine.NewAsset(AssetPath);
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<CanvasMgr>();
        canvas.AddComponent<AudioMgr>();
        canvas.AddComponent<PathologicalGames.SpawnPool>();
        canvas.AddComponent<PoolMgr>();

        //加载界面
        Transform loading = On<Animator>(On<LoadingMgr>(canvas.transform, "Loading"));
        On<Slider>(loading, "Slider");
        On<Text>(loading, "Text");
        // ChangeToStart starts hidden, but its Image child is still built.
        Transform changeToStart = Off(On<Button>(loading, "ChangeToStart"));
        On<Image>(changeToStart, "Image");

        //登录提示
        Transform tips = loading.Find("Tips");
        On<Animator>(tips, "TipsAnima");
        On<Text>(tips, "TipsAnima/TipsResult/TipsResultText");
        // Tips is hidden only after its children have been built.
        tips.gameObject.SetActive(false);
    }
}
