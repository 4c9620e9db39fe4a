using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Shows effect prefabs from Resources/Prefab/Effect. Used as Singleton&lt;ParticleManager&gt;.Instance.
    /// </summary>
    public class ParticleManager
    {
        private const string EFFECT_PATH = "Prefab/Effect/";

        /// <summary>
        /// Makes the effect at path under parent at position with rotation, turned 180 degrees
        /// about y when facing is negative. Unless loop, the effect is destroyed after duration
        /// seconds.
        /// </summary>
        public GameObject PlayEffectWithRotation(string path, Vector3 position, Quaternion rotation, Transform parent, int facing, bool loop, float duration)
        {
            GameObject prefab = Resources.Load(EFFECT_PATH + path, typeof(GameObject)) as GameObject;

            GameObject go = UnityEngine.Object.Instantiate(prefab);
            go.transform.parent = parent;
            go.transform.position = position;
            go.transform.rotation = facing < 0 ? Quaternion.Euler(0, 180, 0) * rotation : rotation;

            if (!loop)
            {
                UnityEngine.Object.Destroy(go, duration);
            }
            return go;
        }
    }
}
