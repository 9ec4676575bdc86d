// Stand-in for UnityEngine.Application, Screen and Handheld (Unity engine stand-in): scene loads go
// through Engine at the end of the frame; isEditor is true, as when the game runs in Unity's editor.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
		LinuxEditor = 16
	}

	public enum FullScreenMovieControlMode
	{
		Hidden
	}

	public static class Application
	{
		internal static string loadedLevel = "";

		public static int targetFrameRate { get; set; } = -1;

		public static bool isEditor
		{
			get { return true; }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxEditor; }
		}

		public static string loadedLevelName
		{
			get { return loadedLevel; }
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestScene(name, null);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Engine.RequestScene(name, op);
			return op;
		}

		internal static void Reset()
		{
			loadedLevel = "";
			targetFrameRate = -1;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
		}

		internal static void Reset()
		{
			width = 1920;
			height = 1080;
		}
	}

	public static class Handheld
	{
		/// <summary>No movie plays here: the call is reported and returns at once, as off handheld platforms.</summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Engine.Output("[movie] " + path);
			return true;
		}
	}
}
