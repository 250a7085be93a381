using Serilog;

namespace Plugin.Ixtano
{
    /// <summary>
    /// The Ixtano module's context, initialized after the plugin's logger is built
    /// </summary>
    public static class PluginContext
    {
        public static ILogger Log { get; private set; }

        public static void Initialize()
        {
            Log = Serilog.Log.ForContext("ModuleName", "Ixtano");
        }
    }
}
