/*
 * Sets up one PathologicalGames SpawnPool on this object with seven per-prefab pools, each loaded
 * from Resources, then hands out and takes back their instances. Awake finds the SpawnPool and
 * names it. Start configures and registers each prefab pool. The Spawn methods then fetch an
 * instance by prefab name and place it under a child of this object. They rely on Start having
 * registered the pools.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 对象池管理器
/// </summary>
public class PoolMgr : MonoBehaviour
{
    /// <summary>
    /// Taken from this same GameObject in Awake, so the SpawnPool component must sit beside this
    /// script.
    /// </summary>
    private PathologicalGames.SpawnPool spawnPool;
    /// <summary>
    /// Per-prefab settings, one per Resources prefab. Each is rebuilt and configured in Start, and
    /// the object registered there is what stays in the SpawnPool's options list.
    /// </summary>
    PathologicalGames.PrefabPool refabPool_Miss;
    PathologicalGames.PrefabPool refabPool_Wen;
    PathologicalGames.PrefabPool refabPool_Chaowen;
    PathologicalGames.PrefabPool refabPool_Emotion;
    PathologicalGames.PrefabPool refabPool_EmotionSP;
    PathologicalGames.PrefabPool refabPool_GoldPlus;
    PathologicalGames.PrefabPool refabPool_EmotionMy;
    void Awake()
    {
        // If no SpawnPool is on this object, this yields null and the next line throws.
        spawnPool = transform.GetComponent<PathologicalGames.SpawnPool>();
        //池子名字
        spawnPool.poolName = "Prefab";
        // These objects only hold the loaded prefab. The Contains checks in Start compare against
        // them, and Start replaces each with a new, configured one before registering it.
        refabPool_Miss = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Miss"));
        refabPool_Wen = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Wenle"));
        refabPool_Chaowen = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Chaowen"));
        refabPool_Emotion = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Emotion"));
        refabPool_EmotionSP = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/EmotionSP"));
        refabPool_GoldPlus = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/GoldPlus"));
        refabPool_EmotionMy = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/EmotionMy"));
    }
    void Start()
    {
        // Registers the pool only when the current field object isn't already in the options list.
        // After the first pass the field holds the registered object, so a repeat call adds
        // nothing twice.
        if(!spawnPool._perPrefabPoolOptions.Contains(refabPool_Miss))
        {
            refabPool_Miss = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Miss"));
            // Miss gets the largest budget: 10 made up front and at most 20 at once. With
            // limitFIFO off, the cap isn't met by reusing the oldest active instance. Despawned
            // copies beyond 20 are destroyed after 5 seconds, at most 5 per pass.
            refabPool_Miss.preloadAmount = 10;
            refabPool_Miss.limitInstances = true;
            refabPool_Miss.limitFIFO = false;
            refabPool_Miss.limitAmount = 20;
            refabPool_Miss.cullDespawned = true;
            refabPool_Miss.cullAbove = 20;
            refabPool_Miss.cullDelay = 5;
            refabPool_Miss.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_Miss);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_Miss);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_Wen))
        {
            refabPool_Wen = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Wenle"));
            // Wenle, Chaowen, Emotion, EmotionSP, GoldPlus and EmotionMy each get half the Miss
            // budget: 5 preloaded, at most 10 active, and despawned copies above 10 culled 5 at a
            // time after 5 seconds.
            refabPool_Wen.preloadAmount = 5;
            refabPool_Wen.limitInstances = true;
            refabPool_Wen.limitFIFO = false;
            refabPool_Wen.limitAmount = 10;
            refabPool_Wen.cullDespawned = true;
            refabPool_Wen.cullAbove = 10;
            refabPool_Wen.cullDelay = 5;
            refabPool_Wen.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_Wen);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_Wen);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_Chaowen))
        {
            refabPool_Chaowen = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Chaowen"));
            refabPool_Chaowen.preloadAmount = 5;
            refabPool_Chaowen.limitInstances = true;
            refabPool_Chaowen.limitFIFO = false;
            refabPool_Chaowen.limitAmount = 10;
            refabPool_Chaowen.cullDespawned = true;
            refabPool_Chaowen.cullAbove = 10;
            refabPool_Chaowen.cullDelay = 5;
            refabPool_Chaowen.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_Chaowen);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_Chaowen);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_Emotion))
        {
            refabPool_Emotion = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/Emotion"));
            refabPool_Emotion.preloadAmount = 5;
            refabPool_Emotion.limitInstances = true;
            refabPool_Emotion.limitFIFO = false;
            refabPool_Emotion.limitAmount = 10;
            refabPool_Emotion.cullDespawned = true;
            refabPool_Emotion.cullAbove = 10;
            refabPool_Emotion.cullDelay = 5;
            refabPool_Emotion.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_Emotion);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_Emotion);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_EmotionSP))
        {
            refabPool_EmotionSP = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/EmotionSP"));
            refabPool_EmotionSP.preloadAmount = 5;
            refabPool_EmotionSP.limitInstances = true;
            refabPool_EmotionSP.limitFIFO = false;
            refabPool_EmotionSP.limitAmount = 10;
            refabPool_EmotionSP.cullDespawned = true;
            refabPool_EmotionSP.cullAbove = 10;
            refabPool_EmotionSP.cullDelay = 5;
            refabPool_EmotionSP.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_EmotionSP);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_EmotionSP);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_GoldPlus))
        {
            refabPool_GoldPlus = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/GoldPlus"));
            refabPool_GoldPlus.preloadAmount = 5;
            refabPool_GoldPlus.limitInstances = true;
            refabPool_GoldPlus.limitFIFO = false;
            refabPool_GoldPlus.limitAmount = 10;
            refabPool_GoldPlus.cullDespawned = true;
            refabPool_GoldPlus.cullAbove = 10;
            refabPool_GoldPlus.cullDelay = 5;
            refabPool_GoldPlus.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_GoldPlus);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_GoldPlus);
        }
        if (!spawnPool._perPrefabPoolOptions.Contains(refabPool_EmotionMy))
        {
            refabPool_EmotionMy = new PathologicalGames.PrefabPool(Resources.Load<Transform>("Prefeb/EmotionMy"));
            refabPool_EmotionMy.preloadAmount = 5;
            refabPool_EmotionMy.limitInstances = true;
            refabPool_EmotionMy.limitFIFO = false;
            refabPool_EmotionMy.limitAmount = 10;
            refabPool_EmotionMy.cullDespawned = true;
            refabPool_EmotionMy.cullAbove = 10;
            refabPool_EmotionMy.cullDelay = 5;
            refabPool_EmotionMy.cullMaxPerPass = 5;
            //添加到对象池子中
            spawnPool._perPrefabPoolOptions.Add(refabPool_EmotionMy);
            //创建对象池子
            spawnPool.CreatePrefabPool(refabPool_EmotionMy);
        }
    }

    public Transform SpawnMiss(string parent)
    {
        // The string is the prefab's name, so it must match the asset loaded for it in Start.
        // transform.Find searches this object's children, so parent is a child name or a slash
        // path below this object; an unknown name gives a null parent.
        return spawnPool.Spawn("Miss",transform.Find(parent));
    }

    public Transform SpawnWen(string parent)
    {
        // Wenle is the asset name behind the Wen pool, so the key differs from the method name.
        return spawnPool.Spawn("Wenle", transform.Find(parent));
    }
    public Transform SpawnChaoWen(string parent)
    {
        // The key is Chaowen, matching Prefeb/Chaowen, though the method is spelled ChaoWen.
        return spawnPool.Spawn("Chaowen", transform.Find(parent));
    }
    public Transform SpawnEmotion(string parent)
    {
        return spawnPool.Spawn("Emotion", transform.Find(parent));
    }
    public Transform SpawnEmotionSP(string parent)
    {
        return spawnPool.Spawn("EmotionSP", transform.Find(parent));
    }
    public Transform SpawnGoldPlus(string parent)
    {
        return spawnPool.Spawn("GoldPlus", transform.Find(parent));
    }
    public Transform SpawnEmotionMy(string parent)
    {
        return spawnPool.Spawn("EmotionMy", transform.Find(parent));
    }
    
    
    public void DespawnAll()
    {
        // Takes back every instance this SpawnPool has handed out, whichever of the seven prefabs
        // it came from.
        spawnPool.DespawnAll();
    }

    //回池
    public void Despawn(Transform transform)
    {
        // The parameter hides this component's transform, so here transform is the instance being
        // returned, not the pool manager object.
        spawnPool.Despawn(transform);
    }
}
