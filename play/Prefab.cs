// 搭预制体的两个小工具: On 在物体上加组件, Off 把物体隐藏; 都返回该物体, 可以套用
// 给了 path 时是 root 下的子物体 (Transform.Find 找到或生成)
using UnityEngine;

internal static class Prefab
{
    public static Transform On<T>(Transform t) where T : Component
    {
        t.gameObject.AddComponent<T>();
        return t;
    }

    public static Transform On<T>(Transform root, string path) where T : Component
    {
        return On<T>(root.Find(path));
    }

    public static Transform Off(Transform t)
    {
        t.gameObject.SetActive(false);
        return t;
    }

    public static Transform Off(Transform root, string path)
    {
        return Off(root.Find(path));
    }
}
