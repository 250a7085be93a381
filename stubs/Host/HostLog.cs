// Stand-in for the host log: writes each line with its level to a text writer.
using System;
using System.IO;
using Resto.Front.Api;

namespace Host
{
    public sealed class HostLog : ILog
    {
        private readonly TextWriter _writer;

        public HostLog(TextWriter writer)
        {
            _writer = writer;
        }

        public void Info(string message) => Write("INFO", message);

        public void Warn(string message) => Write("WARN", message);

        public void Error(string message) => Write("ERROR", message);

        public void Error(string message, Exception exception) => Write("ERROR", message + Environment.NewLine + exception);

        private void Write(string level, string message)
        {
            _writer.WriteLine(level + " " + message);
        }
    }
}
