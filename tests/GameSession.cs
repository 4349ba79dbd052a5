using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the Player starts it, in a load context of its own so that every session
/// begins with fresh statics; the save folder is the session's own unless one is handed on.
/// </summary>
public sealed class GameSession : IDisposable
{
    private static readonly string[] s_Own = { "Player", "SydaTia.Game", "UnityEngine", "DOTween", "EasyTouch", "MoPub", "GoogleMobileAds", "Bugly", "Pandora", "Store" };

    private sealed class Context : AssemblyLoadContext
    {
        public Context() : base(isCollectible: true)
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            return s_Own.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }

    private readonly Context m_Context = new Context();
    private readonly object m_Player;
    private readonly StringWriter m_Output = new StringWriter();

    public readonly string saveFolder;

    public GameSession(string save = null)
    {
        saveFolder = save ?? Directory.CreateTempSubdirectory("save").FullName;
        Environment.SetEnvironmentVariable("PLAYER_DATA_DIR", saveFolder);
        m_Player = Activator.CreateInstance(m_Context.LoadFromAssemblyName(new AssemblyName("Player")).GetType("Player"), m_Output);
        Call(m_Player, "Start");
        Run(3);
    }

    public Type TypeOf(string name)
    {
        return m_Context.Assemblies.Select(a => a.GetType(name)).First(t => t != null);
    }

    private static object Call(object target, string method, params object[] args)
    {
        return target.GetType().GetMethod(method).Invoke(target, args);
    }

    /// <summary>
    /// Advances the game by the given seconds, a frame at a time.
    /// </summary>
    public void Run(float seconds)
    {
        for (var t = 0f; t < seconds; t += 1f / 60f)
        {
            Call(m_Player, "Step", 1f / 60f);
        }
    }

    /// <summary>
    /// Types a Player command, lets a second pass, and returns what the Player printed meanwhile.
    /// </summary>
    public string Do(string command)
    {
        m_Output.GetStringBuilder().Clear();
        Call(m_Player, "Execute", command);
        Run(1);
        return m_Output.ToString();
    }

    public string output => m_Output.ToString();

    /// <summary>
    /// The saved data of a data class, as DataClassHandler&lt;T&gt;.data holds it.
    /// </summary>
    public object Data(string dataClass)
    {
        var handler = TypeOf("Ixberex.DataClassHandler`1").MakeGenericType(TypeOf(dataClass));
        var flags = BindingFlags.Static | BindingFlags.Public;
        return handler.GetProperty("data", flags)?.GetValue(null) ?? handler.GetField("data", flags).GetValue(null);
    }

    public static object Get(object target, string member)
    {
        var type = target.GetType();
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        return type.GetField(member, flags)?.GetValue(target) ?? type.GetProperty(member, flags)?.GetValue(target)
            ?? type.GetMethod(member, Type.EmptyTypes)?.Invoke(target, null);
    }

    public void Dispose()
    {
        Do("quit");
        m_Context.Unload();
    }
}
