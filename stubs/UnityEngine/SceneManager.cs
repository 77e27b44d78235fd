// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes are not files here. A load takes effect at the
// end of the frame: every object not kept by DontDestroyOnLoad is destroyed, the active scene changes and
// sceneLoaded is raised, where the host builds the scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        internal int m_Index;

        public int buildIndex
        {
            get { return m_Index; }
        }
    }

    public class SceneManager
    {
        static int s_Active;
        static readonly List<KeyValuePair<int, AsyncOperation>> s_Pending = new List<KeyValuePair<int, AsyncOperation>>();

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { m_Index = s_Active };
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            s_Pending.Add(new KeyValuePair<int, AsyncOperation>(sceneBuildIndex, op));
            return op;
        }

        internal static void RunPendingLoads()
        {
            while (s_Pending.Count > 0)
            {
                KeyValuePair<int, AsyncOperation> load = s_Pending[0];
                s_Pending.RemoveAt(0);
                foreach (GameObject root in Host.Roots())
                {
                    if (!root.m_KeepOnLoad) Engine.DestroyNow(root);
                }
                s_Active = load.Key;
                load.Value.m_Done = true;
                Action<Scene, LoadSceneMode> handler = sceneLoaded;
                if (handler == null) continue;
                try
                {
                    handler(GetActiveScene(), LoadSceneMode.Single);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void Reset()
        {
            s_Active = 0;
            s_Pending.Clear();
        }
    }
}
