// Not a Unity type: the stand-in's hook for the host program (the example, the tests). The host builds the scene's
// objects, drives the frames and reads the live objects back; Unity's own player loop does this in the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        // Seconds the clock advances per frame.
        public static readonly float FrameSeconds = 1f / 30f;

        // Raised once per frame after Update and the coroutines (the DOTween stand-in advances its tweens here).
        public static event Action Ticking;

        internal static void RaiseTicking()
        {
            Action t = Ticking;
            if (t == null) return;
            try
            {
                t();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // Runs one frame: Start, Update, invokes, coroutines, LateUpdate, Ticking, then the end of the frame
        // (WaitForEndOfFrame coroutines, pending destroys, a pending scene load). Advances Time by FrameSeconds.
        public static void RunFrame()
        {
            Engine.RunFrame();
        }

        // The live root objects of the scene (prefab assets are not in it), in creation order.
        public static IEnumerable<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in Engine.s_Objects)
            {
                if (!go.m_Destroyed && ReferenceEquals(go.transform.m_Parent, null)) roots.Add(go);
            }
            return roots;
        }

        // Every live object of the scene, roots and children.
        public static IEnumerable<GameObject> Objects()
        {
            return Engine.s_Objects.FindAll(go => !go.m_Destroyed);
        }

        // Builds a scene object from prefab lines (the format of the .prefab files, see Resources.cs) and wakes it.
        public static GameObject Build(string name, string text)
        {
            return Resources.BuildPrefab(name, text.Split('\n'), false);
        }

        // Destroys every object at once (OnDisable/OnDestroy are sent), drops pending work and loaded assets,
        // and sets the scene index and the clock back to 0.
        public static void Reset()
        {
            Engine.Reset();
            SceneManagement.SceneManager.Reset();
            Resources.Reset();
            AssetBundle.s_Loaded.Clear();
        }
    }
}
