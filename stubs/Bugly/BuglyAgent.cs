// Stand-in for the Bugly crash-reporting plug-in: it only logs what it is asked to do.
using System;

public sealed class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Console.WriteLine("[Bugly] debug mode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Console.WriteLine("[Bugly] init " + appId);
    }
}
