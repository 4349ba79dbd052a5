// Stand-in for the Unity engine: Application, Screen, SystemInfo, Debug, Handheld and the Android bridge of a desktop player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hungarian = 18
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every URL the game asked to open, in order (stand-in only).</summary>
        public static readonly List<string> openedURLs = new List<string>();

        public static event LogCallback logMessageReceived;

        /// <summary>PLAYER_DATA_DIR if set, else the folder "save" beside the program; created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("PLAYER_DATA_DIR");
                dir = string.IsNullOrEmpty(dir) ? Path.Combine(AppContext.BaseDirectory, "save") : dir;
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string identifier { get { return "com.sydatia.game"; } }
        public static string version { get { return "1.0.0"; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("[OpenURL] " + url);
        }

        /// <summary>The player quits at the end of the frame (EngineLoop.Tick then runs EngineLoop.Quit).</summary>
        public static void Quit() { EngineLoop.quitRequested = true; }

        internal static void Log(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }
    }

    public sealed class Screen
    {
        public static int width { get; internal set; } = 720;
        public static int height { get; internal set; } = 1280;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class SystemInfo
    {
        private static string s_Id;

        /// <summary>A hash of this machine's id (or its name): the same on every run on one machine.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id == null)
                {
                    string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                    s_Id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
                }
                return s_Id;
            }
        }
    }

    public class Handheld
    {
        public static void Vibrate() { Console.WriteLine("[Vibrate]"); }
    }

    /// <summary>Java objects exist only on Android; on this desktop player every call fails.</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { throw Fail(methodName); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw Fail(methodName); }
        public FieldType GetStatic<FieldType>(string fieldName) { throw Fail(fieldName); }
        public void Dispose() { }

        private Exception Fail(string member) { return new PlatformNotSupportedException("Java " + m_ClassName + "." + member + " is not available on " + Application.platform); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class Logger
    {
        public bool logEnabled = true;
        public LogType filterLogType = LogType.Log;
    }

    /// <summary>Messages go to the console (errors to stderr) and to Application.logMessageReceived.</summary>
    public class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }

        private static void Write(LogType type, object message)
        {
            string text = message is null ? "Null" : message is Exception e ? e.GetType().Name + ": " + e.Message : message.ToString();
            string trace = message is Exception ex ? ex.StackTrace ?? "" : "";
            if (unityLogger.logEnabled && (type == LogType.Exception || type <= unityLogger.filterLogType))
            {
                if (type == LogType.Log)
                {
                    Console.WriteLine(text);
                }
                else
                {
                    Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : type == LogType.Exception ? "Exception: " : "Error: ") + text + (trace == "" ? "" : "\n" + trace));
                }
            }
            Application.Log(text, trace, type);
        }
    }
}
