// Replaces the framework's static logger (not in the repo) with Microsoft.Extensions.Logging writing to the console.
using System;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace Braroro.Elvovia.TC.Libs.Abstractions.Logging
{
    public static class Logger
    {
        private static ILoggerFactory factory;
        private static ILogger logger = Create(null);

        /// <summary>
        /// Takes the levels from a "Logging" settings section.
        /// </summary>
        public static void Configure(IConfiguration loggingSection)
        {
            var old = factory;
            logger = Create(loggingSection);
            old?.Dispose();
        }

        private static ILogger Create(IConfiguration loggingSection)
        {
            factory = LoggerFactory.Create(builder =>
            {
                if (loggingSection != null)
                {
                    builder.AddConfiguration(loggingSection);
                }

                builder.AddSimpleConsole(o =>
                {
                    o.SingleLine = true;
                    o.TimestampFormat = "yyyy-MM-dd HH:mm:ss.fff ";
                });
            });
            return factory.CreateLogger("Service");
        }

        public static void Trace(string message) => logger.LogTrace(message);

        public static void Debug(string message) => logger.LogDebug(message);

        public static void Info(string message) => logger.LogInformation(message);

        public static void Warn(string message) => logger.LogWarning(message);

        public static void Warn(string message, Exception exception) => logger.LogWarning(exception, message);

        public static void Error(string message) => logger.LogError(message);

        public static void Error(string message, Exception exception) => logger.LogError(exception, message);

        public static void Error(Exception exception) => logger.LogError(exception, exception.Message);

        public static void Error(Exception exception, string message) => logger.LogError(exception, message);
    }
}
