/*
 * Gives the plug-in a Serilog logger tagged with a PluginName property, and logs its start and
 * stop through that logger. Initialize must run before Run, because Run dereferences Log without a
 * null check. Stop uses ?. so it logs nothing when Initialize never ran.
 */
using System;
using System.Collections.Generic;
using Plugin;
using Serilog;

namespace SailPlayPlugin
{
    public static class PluginContext
    {
        public static ILogger Log { get; private set; }

        public static void Initialize()
        {
            Log = Serilog.Log.ForContext("PluginName", Consts.PluginName);
        }
    }

    public static class Plugin
    {
        public static void Run(Stack<IDisposable> subscriptions, string projectName, string releaseType,
            string releaseVersion)
        {
            PluginContext.Log.Information(
                "SailPlay plugin runs: project {ProjectName}, version {ReleaseVersion}, env {ReleaseType}",
                projectName, releaseVersion, releaseType);
        }

        public static void Stop()
        {
            PluginContext.Log?.Information("SailPlay plugin stopped.");
        }
    }
}
