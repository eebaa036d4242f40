/*
 * Holds a back door call's outcome as a status and, only for failures, the exception. Callers get
 * instances through None, Running or Failed, because both constructors are private.
 */
using System;

namespace Lanmerix.Mobile.UI.Core.Backdoors
{
    public class BackdoorResult
    {
        /// <summary>
        /// Each read builds a new instance, so callers never share one result.
        /// </summary>
        public static BackdoorResult None =>
            new BackdoorResult()
            {
                Status = BackdoorStatus.None
            };

        public static BackdoorResult Running =>
            new BackdoorResult()
            {
                Status = BackdoorStatus.Running
            };

        private BackdoorResult()
        {

        }

        private BackdoorResult(Exception exception)
        {
            Status = BackdoorStatus.Failed;
            Exception = exception;
        }

        public BackdoorStatus Status { get; private set; }
        public Exception Exception { get; private set; }

        public static BackdoorResult Failed(Exception exception) => new BackdoorResult(exception);
    }
}
