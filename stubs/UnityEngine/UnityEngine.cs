// A plain stand-in for Unity's engine assembly, not the engine: it holds only what src/ calls, so
// the library builds and runs outside Unity. In a Unity project the real assembly is used instead.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The base of scene components. Here it does nothing; Unity itself calls Awake.
    /// </summary>
    public class MonoBehaviour
    {
    }

    /// <summary>
    /// Marks a field that the Inspector shows.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        LinuxPlayer
    }

    /// <summary>
    /// The running platform and its folders. They are settable so that a caller can point them at a
    /// folder of its own.
    /// </summary>
    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory() + "/Assets";
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
    }

    /// <summary>
    /// Prints messages on the console, errors on standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
