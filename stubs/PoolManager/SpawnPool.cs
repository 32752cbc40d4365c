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

        private readonly List<PrefabPool> m_PrefabPools = new List<PrefabPool>();

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            prefabPool.spawnPool = this;
            m_PrefabPools.Add(prefabPool);
            prefabPool.PreloadInstances();
        }

        public Transform Spawn(string prefabName, Transform parent)
        {
            Transform inst = m_PrefabPools.Find(p => p.prefab.name == prefabName).SpawnInstance();
            if (inst != null)
            {
                inst.SetParent(parent);
            }
            return inst;
        }

        public void Despawn(Transform instance)
        {
            m_PrefabPools.Find(p => p.spawned.Contains(instance)).DespawnInstance(instance);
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
