// Stand-in for UnityEngine (Unity engine): GameObject, a named node of the object tree holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;        // part of a prefab asset: outside the scene, no messages
        internal bool m_KeepOnLoad;     // DontDestroyOnLoad
        internal bool m_Registered;
        string m_Tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Engine.AttachTransform(this, typeof(Transform));
            Engine.Register(this);
        }

        // For objects built outside the scene (prefab builder, Instantiate, asset bundles): not registered in it.
        internal GameObject(string name, Type transformType, bool asset)
        {
            this.name = name;
            m_IsAsset = asset;
            Engine.AttachTransform(this, transformType);
        }

        public Transform transform
        {
            get { return (Transform)m_Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return m_Tag; }
            // The setter stores any string here, even one that names no defined tag, whereas Unity
            // throws when a tag that is not defined in the project is assigned.
            set { m_Tag = value; }
        }


        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf) return false;
                Transform p = transform.m_Parent;
                return ReferenceEquals(p, null) || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return Engine.AddComponent(this, componentType);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components) if (c is T) list.Add((T)(object)c);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<Component> list = new List<Component>();
            Engine.CollectComponents(this, typeof(T), includeInactive, list);
            T[] result = new T[list.Count];
            for (int i = 0; i < list.Count; i++) result[i] = (T)(object)list[i];
            return result;
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.FindWithTag(tag);
        }
    }
}
