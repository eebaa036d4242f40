/*
 * Logs exceptions as non-crash by default; the second method also takes a storage name and a
 * fingerprint.
 */
using System;

namespace Lanmerix.Mobile.Common.FirebaseLytics
{
    public interface IFirebaseCrashlyticsService
    {
        void Log(Exception ex, bool isCrash = false);
        void OneSpanSDKLog(Exception ex, string storageName, string fingerprint, bool isCrash = false);
    }
}
