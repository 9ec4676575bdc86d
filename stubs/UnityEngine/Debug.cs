// Stand-in for UnityEngine.Debug (Unity engine stand-in): log lines go to Engine.Output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Output("[log] " + message);
		}

		public static void LogWarning(object message)
		{
			Engine.Output("[warning] " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			// This stub drops the context object; Unity uses it to point at that object in the
			// editor.
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			Engine.Output("[error] " + message);
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type requiredComponent)
		{
		}
	}
}
