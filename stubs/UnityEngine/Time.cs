// Stand-in for the Unity engine's Time: the clock the host advances by one fixed-length frame at a time, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		static double scaledTime;
		static double fixedTime;
		static float frameDelta;
		internal static bool inFixed;

		public static float time { get { return (float)(inFixed ? fixedTime : scaledTime); } }

		public static float deltaTime { get { return inFixed ? fixedDeltaTime : frameDelta; } }

		public static float fixedDeltaTime { get; set; }

		public static float unscaledTime { get; private set; }

		public static float unscaledDeltaTime { get; private set; }

		public static float realtimeSinceStartup { get; private set; }

		public static float timeScale { get; set; }

		public static int frameCount { get; private set; }

		static Time() { Reset(); }

		internal static void Advance(float frame)
		{
			frameCount++;
			inFixed = false;
			frameDelta = frame * timeScale;
			scaledTime += frameDelta;
			unscaledDeltaTime = frame;
			unscaledTime += frame;
			realtimeSinceStartup += frame;
		}

		// The next fixed step of the physics clock that this frame has reached, if any.
		internal static bool FixedStep()
		{
			if (fixedTime + fixedDeltaTime > scaledTime + 1e-6)
				return false;
			fixedTime += fixedDeltaTime;
			inFixed = true;
			return true;
		}

		internal static void Reset()
		{
			scaledTime = fixedTime = 0;
			frameDelta = unscaledDeltaTime = unscaledTime = realtimeSinceStartup = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
			inFixed = false;
		}
	}
}
