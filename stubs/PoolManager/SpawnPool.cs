// Stand-in for PoolManager's SpawnPool (PathologicalGames): a small working pool. Instances not in use wait
// inactive under the pool's own transform; Spawn hands one out (or makes a new one within the limit).
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public sealed class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();

        [System.NonSerialized] private readonly List<PrefabPool> m_PrefabPools = new List<PrefabPool>();

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (m_PrefabPools.Exists(p => p.prefab == prefabPool.prefab))
            {
                throw new System.Exception(string.Format("Prefab '{0}' is already in SpawnPool '{1}'.", prefabPool.prefab.name, poolName));
            }
            prefabPool.spawnPool = this;
            m_PrefabPools.Add(prefabPool);
            prefabPool.PreloadInstances();
        }

        public Transform Spawn(string prefabName, Transform parent)
        {
            PrefabPool prefabPool = m_PrefabPools.Find(p => p.prefab.name == prefabName);
            if (prefabPool == null)
            {
                throw new KeyNotFoundException(string.Format("SpawnPool '{0}' has no prefab '{1}'.", poolName, prefabName));
            }
            Transform inst = prefabPool.SpawnInstance();
            if (inst == null)
            {
                return null;
            }
            inst.SetParent(parent != null ? parent : transform);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            PrefabPool prefabPool = m_PrefabPools.Find(p => p.spawned.Contains(instance));
            if (prefabPool != null)
            {
                prefabPool.DespawnInstance(instance);
            }
        }

        public void DespawnAll()
        {
            foreach (PrefabPool prefabPool in m_PrefabPools)
            {
                foreach (Transform inst in prefabPool.spawned.ToArray())
                {
                    prefabPool.DespawnInstance(inst);
                }
            }
        }
    }
}
