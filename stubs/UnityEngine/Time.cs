// Stand-in for the Unity engine: Time. Everything advances by the frame loop's fixed step
// (1/30 s, see Application.RunFrame), never by the wall clock, so runs are repeatable.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get { return World.Step; } }
        // 0 pauses scaled time (deltaTime 0, no FixedUpdate); realtimeSinceStartup still advances.
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return (float)World.realtime; } }
        public static float timeSinceLevelLoad { get { return (float)(World.time - World.levelStart); } }
        public static int frameCount { get; internal set; }
    }
}
