// Stand-in for UnityEngine (Unity engine): Time, driven by the frame clock of Host.RunFrame.
namespace UnityEngine
{
    public class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;

        public static float deltaTime
        {
            get { return s_DeltaTime; }
        }

        public static float time
        {
            get { return s_Time; }
        }
    }
}
