/*
 * Static front end over one LogManager, which fans each message out to every registered ILogger
 * and waits for all of them. Logger methods start the write and return without waiting. They
 * attach LogIfFaulted, so a failed write is reported as a Crit entry. Level filtering happens in
 * LogManager against CurrentLogLevel, which starts at Warn, and exceptions bypass it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public static class Logger
    {
        private static readonly LogManager currentManager = new LogManager();

        /// <summary>
        /// Calls to this method are removed at each call site unless DEBUG or RELEASE_TEST is
        /// defined, so its argument is not even evaluated.
        /// </summary>
        [Conditional("DEBUG"), Conditional("RELEASE_TEST")]
        public static void Debug(string message)
        {
            currentManager.Debug(message).LogIfFaulted();
        }

        public static void Info(string message)
        {
            currentManager.Info(message).LogIfFaulted();
        }

        public static void Warn(string message)
        {
            currentManager.Warn(message).LogIfFaulted();
        }

        public static void Crit(string message)
        {
            currentManager.Crit(message).LogIfFaulted();
        }

        public static void Exception(Exception ex)
        {
            currentManager.Exception(ex).LogIfFaulted();
        }

        /// <summary>
        /// The caller-info attributes fill in the caller name, file and line at each call site, so
        /// the Crit entry points at where the task was started.
        /// </summary>
        public static void LogIfFaulted(this Task task, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
            // The continuation runs only when the task faults; a successful task adds no work.
            task.ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    // A failing Crit here is not passed back through this path, so a logger that
                    // always throws cannot loop.
                    currentManager.Crit($"Background task failed at {callerName} in {sourceFilePath}:{sourceLineNumber}:\n\n\t{task.Exception}");
                }
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        [Conditional("DEBUG"), Conditional("RELEASE_TEST")]
        public static void DebugPropertyChanged(INotifyPropertyChanged target, string property)
        {
            target.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == property)
                {
                    var value = target.GetType().GetTypeInfo().GetDeclaredProperty(property).GetValue(target);
                }
            };
        }

        public static void RegisterLogger(ILogger logger)
        {
            currentManager.RegisterLogger(logger);
        }
    }

    public sealed class LogManager
    {
        private readonly System.Collections.Generic.List<ILogger> listLoggers;

        public LogManager()
        {
            this.CurrentLogLevel = LogLevel.Warn;
            listLoggers = new System.Collections.Generic.List<ILogger>();

            RegisterLogger(new DebugLogger());
        }

        /// <summary>
        /// A null logger, or a second logger of an already registered type, is ignored, so a second
        /// DebugLogger is dropped.
        /// </summary>
        public void RegisterLogger(ILogger logger)
        {
            if (logger == null || this.listLoggers.Any(l => l.GetType() == logger.GetType()))
            {
                return;
            }

            this.listLoggers.Add(logger);
        }

        public LogLevel CurrentLogLevel { get; set; }

        /// <summary>
        /// Every logger's write is started before any is awaited, and the returned task faults if
        /// any of them fails.
        /// </summary>
        internal async Task WriteLogAsync(LogLevel level, String message)
        {
            await Task.WhenAll(this.listLoggers.Select(l => l.WriteLogAsync(level, message)));
        }

        /// <summary>
        /// Each level method writes only when CurrentLogLevel is at or below that level in
        /// LogLevel's order, so raising CurrentLogLevel silences the lower levels.
        /// </summary>
        internal async Task Debug(string message)
        {
            if (this.CurrentLogLevel <= LogLevel.Debug)
            {
                await WriteLogAsync(LogLevel.Debug, message);
            }
        }

        internal async Task Info(string message)
        {
            if (this.CurrentLogLevel <= LogLevel.Info)
            {
                await WriteLogAsync(LogLevel.Info, message);
            }
        }

        internal async Task Warn(string message)
        {
            if (this.CurrentLogLevel <= LogLevel.Warn)
            {
                await WriteLogAsync(LogLevel.Warn, message);
            }
        }

        internal async Task Crit(string message)
        {
            if (this.CurrentLogLevel <= LogLevel.Crit)
            {
                await WriteLogAsync(LogLevel.Crit, message);
            }
        }

        /// <summary>
        /// Written at every CurrentLogLevel, as the exception's full ToString text including the
        /// stack trace.
        /// </summary>
        internal async Task Exception(Exception ex)
        {
            await WriteLogAsync(LogLevel.Exception, ex.ToString());
        }

        public static String CurrentTime
        {
            get { return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff"); }
        }

        /// <summary>
        /// Gives, for example, "T5 " followed by the UTC time in yyyy-MM-dd HH:mm:ss.fff form.
        /// </summary>
        public static String CurrentThreadWithTime
        {
            get { return "T" + Environment.CurrentManagedThreadId + " " + CurrentTime; }
        }

        public static String CurrentThread
        {
            get { return "T" + Environment.CurrentManagedThreadId; }
        }
    }

    /// <summary>
    /// Every LogManager registers one of these; it writes nothing and completes at once.
    /// </summary>
    internal class DebugLogger : ILogger
    {
        public Task WriteLogAsync(LogLevel logLevel, string message)
        {
            return Task.FromResult(true);
        }
    }
}
