/*
 * Writes log lines to one text file per instance, named from the UTC construction time in
 * yyyyMMdd-HHmmss form under a Logs folder. The stream comes from a factory supplied by the
 * subclass. It is opened lazily on the first write, under an async lock that also serializes
 * writes. A failed open or a missing root path turns disk logging off.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public abstract class DiskLoggerBase : ILogger, IDisposable
    {
        protected string diskLogFileName;
        protected volatile StreamWriter diskLogStream;
        private readonly Func<string, StreamWriter> funcCreateLogStream;

        private readonly AsyncLock locker = new AsyncLock();




        /// <summary>
        /// With no root path, diskLogFileName stays null, so every WriteLogAsync returns at once.
        /// </summary>
        protected DiskLoggerBase(string rootLogPath, Func<string, StreamWriter> createLogStreamFunc)
        {
            if (string.IsNullOrEmpty(rootLogPath))
            {
                Logger.Warn("No root log path specified, not logging");
            }
            else
            {
                diskLogFileName = Path.Combine(
                    rootLogPath,
                    "Logs",
                    DateTime.UtcNow.ToString("yyyyMMdd-HHmmss") + ".txt");
            }

            funcCreateLogStream = createLogStreamFunc;
        }

        /// <summary>
        /// Flushes and closes the stream; a later write reopens the same file name through the
        /// factory.
        /// </summary>
        public void Dispose()
        {
            if (diskLogStream != null)
            {
                try
                {
                    diskLogStream.Flush();
                    diskLogStream.Dispose();
                }
                catch
                {
                    // ignored
                }

                diskLogStream = null;
            }
        }

        private async Task WriteLogStringAsync(string s)
        {
            if (diskLogStream == null)
            {
                return;
            }

            // Flushing after every line puts each entry in the file before the call completes.
            await diskLogStream.WriteLineAsync(s);
            await diskLogStream.FlushAsync();
        }

        public async Task WriteLogAsync(LogLevel logLevel, string message)
        {
            if (diskLogFileName == null)
            {
                return;
            }

            // Only one thread at a time can write to the log
            using (await locker.LockAsync())
            {
                if (diskLogStream == null)
                {
                    try
                    {
                        Logger.Info("Opening disk log at " + diskLogFileName);
                        diskLogStream = funcCreateLogStream.Invoke(diskLogFileName);
                    }
                    catch
                    {
                        // If we fail to create the log we disable future attempts
                        diskLogFileName = null;
                        Logger.Warn("Cannot log to stream");
                        return;
                    }
                }

                // Each line starts with the level's first letter, so a Warn entry reads "W T5 <UTC
                // time>: message".
                await WriteLogStringAsync(
                    $"{logLevel.ToString()[0]} {LogManager.CurrentThreadWithTime}: {message}");
            }
        }
    }
}
