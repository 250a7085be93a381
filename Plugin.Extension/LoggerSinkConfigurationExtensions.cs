using Plugin.Extension.LogEventSinks;
using Serilog;
using Serilog.Configuration;

namespace Plugin.Extension
{
    /// <summary>
    /// Класс расширений для конфигурации логирования в iikoSink
    /// </summary>
    public static class LoggerSinkConfigurationExtensions
    {
        /// <summary>
        /// Расширение для конфигурации logger в SeriLog на запись в IikoSink
        /// </summary>
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration, System.IFormatProvider formatProvider = null)
        {
            // Each call makes a new sink; a null formatProvider is passed straight through to
            // RenderMessage for every event.
            return loggerConfiguration.Sink(new IikoSink(formatProvider));
        }
    }
}
