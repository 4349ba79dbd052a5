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
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        English = 10,
        ChineseSimplified = 40
    }

    public static class Application
    {
        /// <summary>Every URL the game asked to open, in order (stand-in only).</summary>
        public static readonly List<string> openedURLs = new List<string>();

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

        public static string identifier { get { return "com.sydatia.game"; } }
        public static string version { get { return "1.0.0"; } }
        public static int targetFrameRate { get; set; } = -1;

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
            Console.WriteLine("[OpenURL] " + url);
        }

        /// <summary>The player quits at the end of the frame (EngineLoop.Tick then runs EngineLoop.Quit).</summary>
        public static void Quit() { EngineLoop.quitRequested = true; }
    }

    public sealed class Screen
    {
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
    public class AndroidJavaObject
    {
        private readonly string m_ClassName;

        protected AndroidJavaObject(string className) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { throw Fail(methodName); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { throw Fail(methodName); }
        public FieldType GetStatic<FieldType>(string fieldName) { throw Fail(fieldName); }

        private Exception Fail(string member) { return new PlatformNotSupportedException("Java " + m_ClassName + "." + member + " is not available on " + Application.platform); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>Warnings and exceptions go to stderr.</summary>
    public class Debug
    {
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
    }
}
