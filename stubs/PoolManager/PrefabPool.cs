// Stand-in for PoolManager's PrefabPool (PathologicalGames): the instances of one prefab and its limits.
// Culling and limitFIFO are left out: the game's cullAbove equals limitAmount (it never culls) and limitFIFO is false.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool limitInstances = false;
        public bool limitFIFO = false;
        public int limitAmount = 100;
        public bool cullDespawned = false;
        public int cullAbove = 50;
        public int cullDelay = 60;
        public int cullMaxPerPass = 5;

        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        private readonly List<Transform> m_Despawned = new List<Transform>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal void PreloadInstances()
        {
            while (spawned.Count + m_Despawned.Count < preloadAmount)
            {
                DespawnInstance(SpawnNew());
            }
        }

        internal Transform SpawnInstance()
        {
            if (m_Despawned.Count == 0)
            {
                return SpawnNew();
            }
            Transform inst = m_Despawned[0];
            m_Despawned.RemoveAt(0);
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        // A new instance within the limit (null at the limit).
        private Transform SpawnNew()
        {
            if (limitInstances && spawned.Count + m_Despawned.Count >= limitAmount)
            {
                return null;
            }
            Transform inst = Object.Instantiate(prefab.gameObject, spawnPool.transform).transform;
            spawned.Add(inst);
            return inst;
        }

        internal void DespawnInstance(Transform inst)
        {
            spawned.Remove(inst);
            m_Despawned.Add(inst);
            inst.gameObject.SetActive(false);
            inst.SetParent(spawnPool.transform);
        }
    }
}
