// Stand-in for the Unity engine (UnityEngine.Object): not the real engine. Instance ids, Unity's
// "destroyed equals null" rule, Instantiate, Destroy and FindObjectOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextInstanceId;
        private readonly int instanceId = ++nextInstanceId;
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        /// <summary>
        /// Clones a GameObject with its children and components into the scene.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).CloneIntoScene();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyNow();
                return;
            }
            Component component = obj as Component;
            if (component != null)
            {
                component.DestroyComponent();
                return;
            }
            obj.destroyed = true;
        }

        /// <summary>
        /// Destroys the object after t seconds of game time.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            PlayerLoop.pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component component in PlayerLoop.components)
            {
                T found = component as T;
                if (found != null && component.gameObject.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
