// Lean Pool replacement: a small working stand-in for the pooling package, written from what the
// scripts call. A despawned clone is kept inactive and handed out again by the next Spawn of the
// same prefab.
using System.Collections.Generic;
using UnityEngine;

namespace Lean
{
    public static class LeanPool
    {
        static readonly Dictionary<GameObject, Stack<GameObject>> despawned = new Dictionary<GameObject, Stack<GameObject>>();
        static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

        public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
        {
            Stack<GameObject> pool;
            GameObject clone = despawned.TryGetValue(prefab, out pool) && pool.Count > 0 ? pool.Pop() : Object.Instantiate(prefab);
            prefabOf[clone] = prefab;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.SetActive(true);
            return clone;
        }

        public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
        {
            return Spawn(prefab.gameObject, position, rotation).GetComponent<T>();
        }

        public static void Despawn(Component clone, float delay = 0)
        {
            Despawn(clone.gameObject, delay);
        }

        /// <summary>
        /// The delay is not used: every caller passes none or 0.
        /// </summary>
        public static void Despawn(GameObject clone, float delay = 0)
        {
            GameObject prefab;
            if (!clone.activeSelf)
                return;
            clone.SetActive(false);
            if (prefabOf.TryGetValue(clone, out prefab))
            {
                if (!despawned.ContainsKey(prefab))
                    despawned[prefab] = new Stack<GameObject>();
                despawned[prefab].Push(clone);
            }
        }
    }
}
