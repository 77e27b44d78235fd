// Stand-in for UnityEngine (Unity engine): the engine's inner loop, not a Unity type. It keeps the live scene
// objects, sends the messages by name, runs coroutines and invokes on the frame clock, destroys at the end of the
// frame and clones objects for Instantiate. Host.cs is the public hook that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        [ThreadStatic] internal static GameObject s_Constructing;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_NeedStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal enum Wait { NextFrame, Seconds, EndOfFrame, On }

        class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due;
            internal float repeat;
        }

        // ---- objects and components ----

        internal static void AttachTransform(GameObject go, Type type)
        {
            go.m_Components.Add(Create(go, type));
        }

        static Component Create(GameObject go, Type type)
        {
            GameObject previous = s_Constructing;
            s_Constructing = go;
            try
            {
                Component c = (Component)Activator.CreateInstance(type, true);
                c.m_GameObject = go;
                return c;
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            finally
            {
                s_Constructing = previous;
            }
        }

        internal static void Register(GameObject go)
        {
            if (go.m_Registered || go.m_IsAsset) return;
            go.m_Registered = true;
            s_Objects.Add(go);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(RectTransform))
            {
                if (go.transform is RectTransform) return go.transform;
                Transform old = go.transform;
                RectTransform rt = (RectTransform)Create(go, type);
                rt.CopyFrom(old);
                rt.m_Parent = old.m_Parent;
                if (!ReferenceEquals(old.m_Parent, null)) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
                foreach (Transform child in old.m_Children)
                {
                    child.m_Parent = rt;
                    rt.m_Children.Add(child);
                }
                old.m_Children.Clear();
                old.m_Destroyed = true;
                go.m_Components[0] = rt;
                return rt;
            }
            Component c = Create(go, type);
            go.m_Components.Add(c);
            Refresh(c);
            return c;
        }

        // Brings a component's messages up to date with its object's state: Awake once the object is active in the
        // scene, then OnEnable / OnDisable as it becomes enabled-and-active or stops being so.
        internal static void Refresh(Component c)
        {
            GameObject go = c.m_GameObject;
            if (c.m_Destroyed || ReferenceEquals(go, null) || go.m_IsAsset || !go.m_Registered) return;
            bool active = go.activeInHierarchy;
            MonoBehaviour mb = c as MonoBehaviour;
            if (active && !c.m_Awoken)
            {
                c.m_Awoken = true;
                if (!ReferenceEquals(mb, null))
                {
                    s_NeedStart.Add(mb);
                    Send(mb, "Awake");
                    if (c.m_Destroyed) return;
                    active = go.activeInHierarchy;
                }
            }
            Behaviour b = c as Behaviour;
            if (ReferenceEquals(b, null)) return;
            bool should = active && b.m_Enabled && c.m_Awoken;
            if (should && !b.m_EnabledInScene)
            {
                b.m_EnabledInScene = true;
                if (!ReferenceEquals(mb, null)) Send(mb, "OnEnable");
            }
            else if (!should && b.m_EnabledInScene)
            {
                b.m_EnabledInScene = false;
                if (!ReferenceEquals(mb, null)) Send(mb, "OnDisable");
            }
            if (!active && !ReferenceEquals(mb, null)) StopCoroutines(mb);
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) Refresh(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) RefreshTree(child.gameObject);
        }

        internal static void CollectComponents(GameObject go, Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            foreach (Transform child in go.transform.m_Children)
            {
                CollectComponents(child.gameObject, type, includeInactive, list);
            }
        }

        internal static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in s_Objects)
            {
                // Any tag string is accepted and an unknown one gives null, unlike Unity, which
                // throws a UnityException for a tag that is not defined in the tag manager.
                if (go.tag == tag && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (ReferenceEquals(go, null) && !ReferenceEquals(c, null)) go = c.m_GameObject;
            if (ReferenceEquals(go, null)) return;
            if (!ReferenceEquals(go.transform.m_Parent, null))
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_KeepOnLoad = true;
        }

        // ---- messages ----

        static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        internal static bool HasMessage(MonoBehaviour mb, string name)
        {
            return FindMethod(mb.GetType(), name, 0) != null;
        }

        internal static void Send(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            // Any message that returns an IEnumerator is started as a coroutine, Awake and Update
            // included; Unity does this for Start but rejects Awake and Update as coroutines.
            object result = Call(mb, m, null);
            IEnumerator routine = result as IEnumerator;
            if (routine != null) StartCoroutine(mb, routine);
        }

        static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
        {
            s_Invokes.Add(new Invocation { owner = mb, method = method, due = Time.s_Time + time, repeat = repeat });
        }

        static void CancelInvokes(MonoBehaviour mb)
        {
            s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
        }

        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            s_Invokes.RemoveAll(i => ReferenceEquals(i.owner, mb) && i.method == method);
        }

        static void RunInvokes()
        {
            List<Invocation> due = s_Invokes.FindAll(i => i.due <= Time.s_Time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (!s_Invokes.Contains(i)) continue;
                if (i.owner.m_Destroyed)
                {
                    s_Invokes.Remove(i);
                    continue;
                }
                if (i.repeat > 0f) i.due += i.repeat;
                else s_Invokes.Remove(i);
                Send(i.owner, i.method);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { m_Owner = mb, m_Routine = routine };
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (ReferenceEquals(co.m_Owner, mb)) Finish(co);
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
        }

        static void Step(Coroutine co)
        {
            object current;
            try
            {
                if (!co.m_Routine.MoveNext())
                {
                    Finish(co);
                    // A coroutine waiting on this one goes on in the same frame.
                    foreach (Coroutine waiter in s_Coroutines.ToArray())
                    {
                        if (waiter.m_Wait == Wait.On && ReferenceEquals(waiter.m_WaitOn, co) && !waiter.m_Done) Step(waiter);
                    }
                    return;
                }
                current = co.m_Routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            if (co.m_Done) return;   // stopped by itself
            co.m_Frame = Time.s_FrameCount;
            co.m_WaitOn = null;
            if (current is WaitForSeconds)
            {
                co.m_Wait = Wait.Seconds;
                co.m_WakeTime = Time.s_Time + ((WaitForSeconds)current).m_Seconds;
            }
            else if (current is WaitForEndOfFrame)
            {
                co.m_Wait = Wait.EndOfFrame;
            }
            else if (current is Coroutine || current is CustomYieldInstruction || current is AsyncOperation)
            {
                co.m_Wait = Wait.On;
                co.m_WaitOn = current;
            }
            else if (current is IEnumerator)
            {
                Coroutine child = StartCoroutine(co.m_Owner, (IEnumerator)current);
                co.m_Wait = ReferenceEquals(child, null) ? Wait.NextFrame : Wait.On;
                co.m_WaitOn = child;
            }
            else
            {
                co.m_Wait = Wait.NextFrame;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.m_Wait)
            {
                case Wait.NextFrame:
                    return Time.s_FrameCount > co.m_Frame;
                case Wait.Seconds:
                    return Time.s_FrameCount > co.m_Frame && Time.s_Time >= co.m_WakeTime;
                case Wait.On:
                    Coroutine child = co.m_WaitOn as Coroutine;
                    if (!ReferenceEquals(child, null)) return child.m_Done;
                    AsyncOperation op = co.m_WaitOn as AsyncOperation;
                    if (op != null) return op.isDone;
                    try
                    {
                        return !((CustomYieldInstruction)co.m_WaitOn).keepWaiting;
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        return true;
                    }
            }
            return false;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                MonoBehaviour mb = co.m_Owner;
                if (mb.m_Destroyed || !mb.gameObject.activeInHierarchy)
                {
                    Finish(co);
                    continue;
                }
                bool ready = endOfFrame ? co.m_Wait == Wait.EndOfFrame : co.m_Wait != Wait.EndOfFrame && Ready(co);
                if (ready) Step(co);
            }
        }

        // ---- the frame ----

        internal static void RunFrame()
        {
            // The clock advances by the fixed Host.FrameSeconds each frame, however long the frame
            // really took, unlike Unity, whose Time.time and Time.deltaTime follow real elapsed
            // time, so waits and invokes here count frames of that fixed length.
            Time.s_DeltaTime = Host.FrameSeconds;
            Time.s_Time += Host.FrameSeconds;
            Time.s_FrameCount++;

            // There is no FixedUpdate or physics step and nothing is rendered; Unity's player loop
            // sends FixedUpdate before Update and renders between LateUpdate and the end-of-frame
            // coroutines.
            RunStarts();
            SendToAll("Update");
            RunInvokes();
            RunCoroutines(false);
            SendToAll("LateUpdate");
            Host.RaiseTicking();

            // Objects queued by QueueDestroy are removed only after the WaitForEndOfFrame
            // coroutines, so those coroutines still find objects destroyed earlier in the frame;
            // Unity removes them before rendering, hence before such coroutines run.
            RunCoroutines(true);
            RunDestroys();
            SceneManagement.SceneManager.RunPendingLoads();
            RunDestroys();
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 100 && s_NeedStart.Count > 0; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in s_NeedStart.ToArray())
                {
                    if (mb.m_Destroyed)
                    {
                        s_NeedStart.RemoveAll(m => ReferenceEquals(m, mb));
                        continue;
                    }
                    if (!mb.isActiveAndEnabled) continue;
                    s_NeedStart.RemoveAll(m => ReferenceEquals(m, mb));
                    mb.m_Started = true;
                    any = true;
                    Send(mb, "Start");
                }
                if (!any) break;
            }
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled && HasMessage(mb, message)) Send(mb, message);
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects)
            {
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (!ReferenceEquals(mb, null)) list.Add(mb);
                }
            }
            return list;
        }

        // ---- destroying ----

        internal static void QueueDestroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            if (!s_DestroyQueue.Exists(o => ReferenceEquals(o, obj))) s_DestroyQueue.Add(obj);
        }

        static void RunDestroys()
        {
            while (s_DestroyQueue.Count > 0)
            {
                Object obj = s_DestroyQueue[0];
                s_DestroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (!ReferenceEquals(go, null))
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray()) Disable(c);
                }
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray()) SendDestroy(c);
                }
                Transform p = go.transform.m_Parent;
                if (!ReferenceEquals(p, null)) p.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components) Forget(c);
                    g.m_Destroyed = true;
                }
                s_Objects.RemoveAll(g => g.m_Destroyed);
            }
            else if (!ReferenceEquals(comp, null))
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                Disable(comp);
                SendDestroy(comp);
                Forget(comp);
                comp.m_GameObject.m_Components.RemoveAll(c => ReferenceEquals(c, comp));
            }
            else
            {
                // Assets and other objects that are neither GameObjects nor components are only
                // flagged as destroyed and nothing is freed, unlike Unity, which unloads the
                // object's native resource.
                obj.m_Destroyed = true;
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.m_Children) Collect(child.gameObject, list);
        }

        static void Disable(Component c)
        {
            Behaviour b = c as Behaviour;
            if (ReferenceEquals(b, null) || !b.m_EnabledInScene) return;
            b.m_EnabledInScene = false;
            MonoBehaviour mb = c as MonoBehaviour;
            if (!ReferenceEquals(mb, null)) Send(mb, "OnDisable");
        }

        static void SendDestroy(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (ReferenceEquals(mb, null) || !c.m_Awoken || c.m_Destroyed) return;
            Send(mb, "OnDestroy");
        }

        static void Forget(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (ReferenceEquals(mb, null)) return;
            StopCoroutines(mb);
            CancelInvokes(mb);
            s_NeedStart.RemoveAll(m => ReferenceEquals(m, mb));
        }

        internal static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null)) DestroyNow(go);
            }
            s_Objects.Clear();
            s_NeedStart.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            Time.s_Time = 0f;
            Time.s_DeltaTime = 0f;
            Time.s_FrameCount = 0;
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if (ReferenceEquals(go, null) && ReferenceEquals(comp, null))
            {
                Object copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = ReferenceEquals(go, null) ? comp.m_GameObject : go;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(source, map, pairs);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
            if (!ReferenceEquals(parent, null))
            {
                clone.transform.m_Parent = parent;
                parent.m_Children.Add(clone.transform);
                // Only the world position is carried over; rotation and scale keep the source's
                // local values under the new parent, whereas Unity keeps all three in world space.
                if (worldPositionStays) clone.transform.position = source.transform.position;
            }
            if (ReferenceEquals(parent, null) || !parent.gameObject.m_IsAsset) Awaken(clone);
            return ReferenceEquals(go, null) ? map[comp] : clone;
        }

        // Moves a finished tree built outside the scene into it, then wakes its active objects.
        internal static void Awaken(GameObject root)
        {
            List<GameObject> tree = new List<GameObject>();
            Collect(root, tree);
            foreach (GameObject g in tree)
            {
                g.m_IsAsset = false;
                Register(g);
            }
            RefreshTree(root);
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(source.name, source.transform.GetType(), true);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.tag = source.tag;
            go.transform.CopyFrom(source.transform);
            map[source] = go;
            map[source.transform] = go.transform;
            for (int i = 1; i < source.m_Components.Count; i++)
            {
                Component c = source.m_Components[i];
                Component n = Create(go, c.GetType());
                go.m_Components.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in source.transform.m_Children)
            {
                GameObject cc = CloneTree(child.gameObject, map, pairs);
                cc.transform.m_Parent = go.transform;
                go.transform.m_Children.Add(cc.transform);
            }
            return go;
        }

        // Copies what Unity would serialize: for the game's own classes the public and [SerializeField] fields
        // (lists and arrays copied, references into the cloned tree remapped); for the stand-in's own components
        // their plain values and object references.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Behaviour fb = from as Behaviour;
            if (!ReferenceEquals(fb, null)) ((Behaviour)to).m_Enabled = fb.m_Enabled;
            Assembly stubs = typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool own = t.Assembly == stubs;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value = f.GetValue(from);
                    if (own)
                    {
                        if (f.FieldType.IsValueType || f.FieldType == typeof(string)) f.SetValue(to, value);
                        else if (typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(value, map));
                        continue;
                    }
                    if ((!f.IsPublic && !Resources.IsSerializeField(f)) || !Resources.IsSerializable(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(value, map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object mapped;
            if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped)) return mapped;
            return value;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            // A serializable class instance that is not a UnityEngine.Object goes through Remap
            // unchanged, so the clone shares the very same instance with the source; Unity
            // serializes such fields by value and gives the clone its own copy.
            return Remap(value, map);
        }
    }
}
