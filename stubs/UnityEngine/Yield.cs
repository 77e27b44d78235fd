// Stand-in for UnityEngine (Unity engine): what a coroutine can wait on
// (YieldInstruction, WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation, CustomYieldInstruction).
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal Engine.Wait m_Wait;
        internal int m_Frame;          // frame in which it last yielded
        internal float m_WakeTime;
        internal object m_WaitOn;      // Coroutine, CustomYieldInstruction or AsyncOperation

        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;

        public bool isDone
        {
            get { return m_Done; }
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public virtual void Reset() { }
    }
}
