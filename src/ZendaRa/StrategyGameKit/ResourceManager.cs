using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Pools the objects made from prefabs under Resources, one pool per prefab path.
    /// </summary>
    public class ResourceManager : MonoBehaviour
    {
        public static ResourceManager Instance;

        /// <summary>
        /// Returned objects waiting for reuse, by prefab path.
        /// </summary>
        private Dictionary<string, Stack<GameObject>> poolDictionary = new Dictionary<string, Stack<GameObject>>();
        /// <summary>
        /// How many returned objects each path keeps at most.
        /// </summary>
        private Dictionary<string, int> poolSizeDictionary = new Dictionary<string, int>();
        /// <summary>
        /// The prefab path of every object this manager made and has not destroyed.
        /// </summary>
        private Dictionary<GameObject, string> pathDictionary = new Dictionary<GameObject, string>();

        private void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Takes an object returned under path, or makes one from the prefab at path and calls
        /// PoolObject.InitOnce on it once. active sets whether the taken object is active;
        /// maxPooledCount is how many returned objects the pool keeps for path (later returns are
        /// destroyed); addComponent adds componentType when the object lacks it.
        /// </summary>
        public GameObject GetObjectFromPool(string path, bool active, int maxPooledCount, Type componentType, bool addComponent)
        {
            poolSizeDictionary[path] = maxPooledCount;
            Stack<GameObject> pool = GetPool(path);

            GameObject go = pool.Count > 0 ? pool.Pop() : null;
            bool made = go == null;
            if (made)
            {
                go = (GameObject)Instantiate(Resources.Load(path, typeof(GameObject)));
                pathDictionary[go] = path;
                if (addComponent && go.GetComponent(componentType) == null)
                {
                    go.AddComponent(componentType);
                }
            }

            PoolObject poolObject = go.GetComponent<PoolObject>();
            if (poolObject != null)
            {
                if (made)
                {
                    poolObject.InitOnce();
                }
                poolObject.isPooled = false;
            }
            go.SetActive(active);
            return go;
        }

        /// <summary>
        /// Puts go back in the pool of its path, marked pooled and, when deactivate is true,
        /// inactive. An object the pool did not make, or one beyond the path's pool size, is
        /// destroyed instead.
        /// </summary>
        public void ReturnObjectToPool(GameObject go, bool deactivate)
        {
            string path;
            if (!pathDictionary.TryGetValue(go, out path))
            {
                Destroy(go);
                return;
            }

            Stack<GameObject> pool = GetPool(path);
            PoolObject poolObject = go.GetComponent<PoolObject>();
            if (poolObject != null)
            {
                poolObject.isPooled = true;
            }

            if (pool.Count >= poolSizeDictionary[path])
            {
                pathDictionary.Remove(go);
                Destroy(go);
                return;
            }

            if (deactivate)
            {
                go.SetActive(false);
            }
            pool.Push(go);
        }

        private Stack<GameObject> GetPool(string path)
        {
            Stack<GameObject> pool;
            if (!poolDictionary.TryGetValue(path, out pool))
            {
                pool = new Stack<GameObject>();
                poolDictionary.Add(path, pool);
            }
            return pool;
        }
    }
}
