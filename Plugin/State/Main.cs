/*
 * Logs the State module's start and stop through PluginContext.Log. PluginContext.Initialize must
 * run first, because until then Log is null and either call would throw.
 */
using System;
using System.Collections.Generic;

namespace Plugin.State
{
    /// <summary>
    /// Starts and stops the State module
    /// </summary>
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            PluginContext.Log.Information("Module State started.");
        }

        public static void Stop()
        {
            PluginContext.Log.Information("Module State stopped.");
        }
    }
}
