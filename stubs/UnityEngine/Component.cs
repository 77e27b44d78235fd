// Stand-in for UnityEngine (Unity engine): Component, Behaviour and MonoBehaviour.
// Messages (Awake, OnEnable, Start, Update, ...) are found by name and sent by the frame loop (see Host.cs).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken;

        public Component()
        {
            // Binds to the GameObject in Engine.s_Constructing, which Engine.Create sets while it
            // builds the component; Unity components are not meant to be made with new, and Unity
            // warns when a MonoBehaviour is.
            m_GameObject = Engine.s_Constructing;
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_EnabledInScene;   // OnEnable sent, OnDisable not yet

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Engine.Refresh(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }
    }
}
