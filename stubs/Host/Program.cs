// Stand-in for the host program: loads the plugin as the host does, waits for Enter and unloads it.
// It neither checks nor grants a licence.
using System;
using Plugin;
using Resto.Front.Api;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Arguments: terminal name, restaurant name, department code
        /// </summary>
        public static void Main(string[] args)
        {
            PluginContext.Log = new HostLog(Console.Out);
            PluginContext.Operations = new HostOperations(args[0], args[1], args[2]);

            var plugin = new EntryPoint();
            Console.ReadLine();
            plugin.Dispose();
        }
    }
}
