// Stand-in for UnityEngine (Unity engine): the plain built-in components and helpers the game calls
// (Animator, AudioSource, Camera, CanvasGroup, RectTransformUtility, JsonUtility, AndroidJavaObject/Class).
using System;
using System.Text.Json;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal float m_NormalizedTime;

        public float normalizedTime
        {
            get { return m_NormalizedTime; }
        }
    }

    // A state plays for one second of the frame clock after Play.
    public class Animator : Behaviour
    {
        float m_PlayedAt = -1f;

        public void Play(string stateName)
        {
            m_PlayedAt = Time.time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_NormalizedTime = m_PlayedAt < 0f ? 0f : Time.time - m_PlayedAt;
            return info;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float volume { get; set; }
        public void Play() { }

        public void Stop() { }
    }

    public sealed class Camera : Behaviour
    {
        // The enabled camera tagged "MainCamera", as in Unity; null when the host made none.
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }
    }

    public sealed class RectTransformUtility
    {
        // No camera projection: screen space is world space.
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x, worldPoint.y);
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, s_Options);
        }
    }

    // Java calls only log: there is no Java side.
    public class AndroidJavaObject
    {
        readonly string m_ClassName;

        internal AndroidJavaObject(string className, bool unused)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_ClassName + "." + methodName + " (no Java side)");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_ClassName + "." + methodName + "()", true);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
