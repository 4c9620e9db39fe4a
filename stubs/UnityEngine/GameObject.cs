// Stand-in for the Unity engine (UnityEngine.GameObject): not the real engine. Hierarchy, active
// state, layer, tag and components, with the MonoBehaviour messages sent as Unity sends them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        private bool wasActive = true;
        // A loaded prefab: it is an asset, not part of the scene, so nothing on it runs.
        private bool isAsset;
        private readonly Transform ownTransform;

        /// <summary>
        /// Any int is accepted as a layer here, while Unity rejects layers outside 0 to 31.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                {
                    return false;
                }
                Transform parent = ownTransform.parent;
                return parent == null ? !isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        internal static GameObject CreateAsset(string name)
        {
            GameObject go = new GameObject(name);
            go.isAsset = true;
            go.wasActive = false;
            return go;
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            RefreshActive();
        }

        /// <summary>
        /// Sends Awake/OnEnable or OnDisable to this object and its children wherever their
        /// active-in-hierarchy state changed.
        /// </summary>
        internal void RefreshActive()
        {
            bool now = activeInHierarchy;
            if (now != wasActive)
            {
                wasActive = now;
                foreach (Component component in components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null)
                    {
                        if (now)
                        {
                            behaviour.Activate();
                        }
                        else
                        {
                            behaviour.Deactivate();
                        }
                    }
                }
            }
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.RefreshActive();
            }
        }

        private void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            PlayerLoop.components.Add(component);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// This stub makes and attaches any type, even a second Transform, while Unity refuses a
        /// second Transform and returns null.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            Attach(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.Activate();
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// The components of type T on this object and its children, active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found)
        {
            if (go.activeInHierarchy)
            {
                foreach (Component component in go.components)
                {
                    if (component is T)
                    {
                        found.Add((T)(object)component);
                    }
                }
            }
            foreach (Transform child in go.ownTransform.children)
            {
                Collect(child.gameObject, found);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    T found = t.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default(T);
        }

        /// <summary>
        /// The object and its children are torn down at once, while Unity destroys them only after
        /// the current frame's Update loop.
        /// </summary>
        internal void DestroyNow()
        {
            if (destroyed)
            {
                return;
            }
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.DestroyNow();
            }
            foreach (Component component in components.ToArray())
            {
                component.DestroyComponent();
            }
            destroyed = true;
            ownTransform.Detach();
        }

        internal GameObject CloneIntoScene()
        {
            GameObject copy = CloneTree(null);
            copy.name = name + "(Clone)";
            copy.isAsset = false;
            copy.RefreshActive();
            return copy;
        }

        /// <summary>
        /// Copies the hierarchy and, field by field, every component; the copy stays dormant (an
        /// asset) until the caller brings it into the scene.
        /// </summary>
        private GameObject CloneTree(Transform parent)
        {
            GameObject copy = CreateAsset(name);
            copy.layer = layer;
            copy.tag = tag;
            copy.active = active;
            copy.ownTransform.CopyLocal(ownTransform, parent);
            if (parent != null)
            {
                copy.isAsset = false;
            }
            foreach (Component component in components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(NonClonedAttribute), false))
                        {
                            // Every instance field is copied, private ones too, and references are
                            // copied as they are, so a field that points into the original
                            // hierarchy still points there; Unity copies only serialized fields
                            // and redirects such references to the matching clones.
                            field.SetValue(clone, field.GetValue(component));
                        }
                    }
                }
                copy.Attach(clone);
            }
            foreach (Transform child in ownTransform.children)
            {
                child.gameObject.CloneTree(copy.ownTransform);
            }
            return copy;
        }
    }

    /// <summary>
    /// Marks the engine's own bookkeeping fields, which Instantiate does not copy.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NonClonedAttribute : Attribute
    {
    }
}
