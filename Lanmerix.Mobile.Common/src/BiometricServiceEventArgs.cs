/*
 * Event arguments carrying one read-only message string, set once at construction.
 */
using System;

namespace Lanmerix.Mobile.Common
{
    public class BiometricServiceEventArgs : EventArgs
    {
        public readonly string Message;

        public BiometricServiceEventArgs(string message)
        {
            Message = message;
        }
    }
}
