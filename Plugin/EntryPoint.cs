/*
 * Sets up logging to Sentry and the iiko log, starts the view session and two subsystems, and
 * tears them all down when the plugin is disposed. The constructor builds the logger first, then
 * initializes each subsystem's context, then runs the Ixtano and State subsystems, which register
 * their disposables on a shared stack. A failure anywhere in startup is only logged, so the plugin
 * object is still created. Dispose stops both subsystems, releases the stack in reverse order,
 * shuts down the view session and flushes Serilog last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Awesome.Iiko.ViewSession;
using Plugin.Extension;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Sentry;
using Sentry.Serilog;
using Serilog;
using Serilog.Events;

namespace Plugin
{
    [PluginLicenseModuleId(21016318)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// Filled by the subsystems' Run calls; a stack so that Dispose releases them last-in,
        /// first-out.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();

            try
            {
                // Runs before everything else so that Serilog calls made during later startup
                // steps go to real sinks instead of the default silent logger.
                InitializeComponents();

                ViewSession.Initialize();

                Ixtano.Main.Run(subscriptions);
                State.Main.Run(subscriptions);

                ShowStartInfo();
            }
            catch (Exception e)
            {
                // Uses the host's plugin log because the failure may have happened before the
                // Serilog logger existed.
                PluginContext.Log.Error(e.Message, e);
            }
        }

        private void ShowStartInfo()
        {
            try
            {
                // Logged at Warning so it reaches Sentry as an event, since MinimumEventLevel
                // below is Warning; at Information it would only be kept as a breadcrumb.
                Log.Warning(
                    "Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
                    Consts.ProjectName,
                    Consts.ReleaseVersion,
                    Consts.ReleaseType
                );
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }

        private void InitializeComponents()
        {
            InitializeLogger();

            Ixtano.PluginContext.Initialize();
            State.PluginContext.Initialize();
        }

        private static void InitializeLogger()
        {
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", Consts.ProjectName)
                .Enrich.WithProperty("SourceName", Consts.SourceName)
                .Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
                .WriteTo.Sentry(
                    item =>
                    {
                        item.Dsn = Consts.SentryDsn;
                        item.SendDefaultPii = true;
                        item.StackTraceMode = StackTraceMode.Enhanced;
                        item.MaxBreadcrumbs = 300;

                        item.Environment = Consts.ReleaseType;
                        item.Release = Consts.ReleaseVersion;

                        // Information and above are held as breadcrumbs (up to 300) and attached
                        // to the next event; only Warning and above are sent as events.
                        item.MinimumBreadcrumbLevel = LogEventLevel.Information;
                        item.MinimumEventLevel = LogEventLevel.Warning;

                        item.DefaultTags.Add("ProjectName", Consts.ProjectName);
                        item.DefaultTags.Add("SourceName", Consts.SourceName);
                        item.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
                        item.DefaultTags.Add("ReleaseType", Consts.ReleaseType);

                        // Reads host data while the logger is being built; if any of these calls
                        // throws, no logger is assigned and the constructor's catch logs the
                        // error.
                        AddIikoTags(item);
                    }
                )
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        private static void AddIikoTags(SentrySerilogOptions item)
        {
            var hostAgentId = PluginContext.Operations.GetHostAgentId();
            item.DefaultTags.Add("HostAgentId", hostAgentId.ToString());

            var terminal = PluginContext.Operations.GetHostTerminal();
            item.DefaultTags.Add("TerminalId", terminal.Id.ToString());
            item.DefaultTags.Add("TerminalName", terminal.Name);

            var restaurant = PluginContext.Operations.GetHostRestaurant();

            item.DefaultTags.Add("RestaurantName", restaurant.Name);
            item.DefaultTags.Add("DepartmentCode", restaurant.DepartmentCode);
        }

        public void Dispose()
        {
            try
            {
                // Each stop step has its own try so that one failure does not skip the rest;
                // InvalidComObjectException is ignored because host objects may already be
                // released during shutdown.
                Ixtano.Main.Stop();
            }
            catch (InvalidComObjectException)
            {
                // Return silently.
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            try
            {
                State.Main.Stop();
            }
            catch (InvalidComObjectException)
            {
                // Return silently.
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            // Pops until the stack is empty, catching per item, so one failing subscription does
            // not leave the others undisposed.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (InvalidComObjectException)
                {
                    // Return silently.
                }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }

            try
            {
                ViewSession.Shutdown();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            // Flushed only after teardown so errors logged while stopping still reach Sentry; the
            // last message then goes to the host log, since Serilog is closed.
            Log.CloseAndFlush();

            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
