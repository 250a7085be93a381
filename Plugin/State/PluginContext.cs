using Serilog;

namespace Plugin.State
{
    /// <summary>
    /// The State module's context, initialized after the plugin's logger is built
    /// </summary>
    public static class PluginContext
    {
        public static ILogger Log { get; private set; }

        public static void Initialize()
        {
            Log = Serilog.Log.ForContext("ModuleName", "State");
        }
    }
}
