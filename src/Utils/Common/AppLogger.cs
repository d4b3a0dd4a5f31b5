using System;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Loggers writing to the console (standard error, so standard output keeps the program's own
    /// output). The factory is disposed at exit, which flushes the console logger's queue.
    /// </summary>
    public static class AppLogger
    {
        private static readonly ILoggerFactory _factory = CreateFactory();

        private static ILoggerFactory CreateFactory()
        {
            ILoggerFactory factory = LoggerFactory.Create(builder => builder.AddConsole(options => options.LogToStandardErrorThreshold = LogLevel.Trace));
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => factory.Dispose();
            return factory;
        }

        public static ILogger CreateLogger(Type category)
        {
            return _factory.CreateLogger(category ?? typeof(AppLogger));
        }
    }
}
