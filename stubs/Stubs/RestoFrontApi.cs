// Stand-in for the host's plugin API (Resto.Front.Api), which no registry serves: only the members
// that the plugin calls. The host, here stubs/Host, sets PluginContext before it creates the plugin.
using System;

namespace Resto.Front.Api
{
    /// <summary>
    /// A plugin that the host creates and disposes when it unloads it
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }

    /// <summary>
    /// What the host hands to the plugin
    /// </summary>
    public static class PluginContext
    {
        public static ILog Log { get; set; }

        public static IOperations Operations { get; set; }
    }

    /// <summary>
    /// The host log
    /// </summary>
    public interface ILog
    {
        void Info(string message);

        void Warn(string message);

        void Error(string message);

        void Error(string message, Exception exception);
    }

    /// <summary>
    /// What the host tells of itself
    /// </summary>
    public interface IOperations
    {
        Guid GetHostAgentId();

        Terminal GetHostTerminal();

        Restaurant GetHostRestaurant();
    }

    public sealed class Terminal
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public sealed class Restaurant
    {
        public string Name { get; set; }

        public string DepartmentCode { get; set; }
    }
}

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// The licensed module that the host checks before it loads the plugin
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}
