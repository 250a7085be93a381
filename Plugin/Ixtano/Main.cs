/*
 * Logs the Ixtano module's start and stop through PluginContext.Log. PluginContext.Initialize must
 * run first, because until then Log is null and either call would throw.
 */
using System;
using System.Collections.Generic;

namespace Plugin.Ixtano
{
    /// <summary>
    /// Starts and stops the Ixtano module
    /// </summary>
    public static class Main
    {
        public static void Run(Stack<IDisposable> subscriptions)
        {
            PluginContext.Log.Information("Module Ixtano started.");
        }

        public static void Stop()
        {
            PluginContext.Log.Information("Module Ixtano stopped.");
        }
    }
}
