// Stand-in for UnityEngine.Debug (engine not available): writes to the console and to Host.Logs.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static void Write(string kind, object message)
		{
			var line = kind + (message == null ? "Null" : message.ToString());
			Host.Logs.Add(line);
			Console.WriteLine(line);
		}
		public static void Log(object message) { Write("", message); }
		/// <summary>
		/// Context is ignored here; Unity uses it to highlight the object in the Editor.
		/// </summary>
		public static void Log(object message, Object context) { Write("", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Exception: ", exception); }
	}
}
