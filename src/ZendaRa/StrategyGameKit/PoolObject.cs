using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// Base of the objects that ResourceManager pools. isPooled is true while the object waits in
    /// the pool and false while it is in use.
    /// </summary>
    public class PoolObject : MonoBehaviour
    {
        /// <summary>
        /// True while the object is back in the pool.
        /// </summary>
        public bool isPooled;

        /// <summary>
        /// Called once by ResourceManager when it makes the object, after the pooled component
        /// is on it; subclasses cache their components here.
        /// </summary>
        public virtual void InitOnce()
        {
        }
    }
}
