// Stand-in for UnityEngine.Time (Unity engine stand-in): a fixed-step clock, one step a frame at the
// game's frame rate (Application.targetFrameRate, 30 until the game sets it).
namespace UnityEngine
{
	public static class Time
	{
		static float _time;
		static int _frameCount;

		public static float deltaTime
		{
			get { return 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30); }
		}

		public static float time
		{
			get { return _time; }
		}

		public static int frameCount
		{
			get { return _frameCount; }
		}

		public static float fixedDeltaTime { get; } = 0.02f;

		internal static void Advance()
		{
			_frameCount++;
			_time += deltaTime;
		}

		internal static void Reset()
		{
			_time = 0f;
			_frameCount = 0;
		}
	}
}
