/*
 * Reports an exception to Firebase Crashlytics. It sets custom keys for the exception, its inner
 * exception and the current and previous values of OpenViewMessage, then records the exception
 * converted to a Java throwable. Long stack traces are split across numbered chunk keys, and the
 * rules for splitting depend on whether there is an inner exception. The second method does the
 * same and adds a storage category, the storage file name and whether a fingerprint was given.
 */
using Lanmerix.Mobile.Common.FirebaseLytics;

namespace Lanmerix.Mobile.Platform.Droid.FirebaseService
{
    public class FirebaseCrashlyticsService : IFirebaseCrashlyticsService
    {
        /// <summary>
        /// Each value below goes into its own custom key; isCrash only adds the CrashFromAppDomain
        /// marker and changes nothing else.
        /// </summary>
        public void Log(Exception ex, bool isCrash = false)
        {
            if (isCrash)
            {
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("CrashFromAppDomain", "Yes");
            }

            // Current and previous values of OpenViewMessage are read at the time of this call.
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("CurrentPage", UI.Model.OpenViewMessage.CurrentValue);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("PreviousPage", UI.Model.OpenViewMessage.PreviousValue);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ErrorMessage", ex?.Message);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ExceptionType", ex?.GetType().ToString());
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("Source", ex?.Source);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("TargetSite", ex?.TargetSite?.Name);

            // When there is an inner exception, its message, type, source and target-site name get
            // their own keys, and the splitting rules give priority to the inner trace.
            if (ex.InnerException != null)
            {
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionMessage", ex?.InnerException.Message);
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionType", ex?.InnerException?.GetType().ToString());
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionSource", ex?.InnerException.Source);
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionTargetSite", ex?.InnerException?.TargetSite?.Name);

                // An inner trace over 1000 characters is split into Chunk1 with the first 1000
                // characters and Chunk2 with the rest, however long the rest is.
                if (ex?.InnerException?.StackTrace?.Length > 1000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace-Chunk1", ex?.InnerException?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace-Chunk2", ex?.InnerException?.StackTrace?.Substring(1000));

                    // Here the outer trace is stored whole in StackTrace even when it is longer
                    // than 1000 characters, unlike in the branch below.
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                }
                else
                {
                    // A short inner trace fits in one key, so only the outer trace is split: over
                    // 1000 characters it becomes two chunks, otherwise it stays in one key.
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace", ex?.InnerException?.StackTrace);

                    if (ex?.StackTrace?.Length > 1000)
                    {
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000));
                    }
                    else
                    {
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                    }
                }
            }
            else
            {
                // Without an inner exception the outer trace is cut into up to three pieces.
                // Example: 2500 characters give Chunk1 with characters 0 to 999, Chunk2 with 1000
                // to 1999 and Chunk3 with the last 500. Exactly 2000 fails this test and gives two
                // chunks of 1000, and 800 stays in StackTrace.
                if (ex?.StackTrace?.Length > 2000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk3", ex?.StackTrace?.Substring(2000));
                }
                else if (ex?.StackTrace?.Length > 1000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000));
                }
                else
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                }
            }

            // The exception is recorded last, after every key for this report has been set.
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.RecordException(Java.Lang.Throwable.FromException(ex));
        }

        /// <summary>
        /// Uses the same key layout and stack-trace splitting as Log, plus a fixed
        /// ExceptionCategory and two storage-related keys.
        /// </summary>
        public void OneSpanSDKLog(Exception ex, string storageName, string fingerprint, bool isCrash = false)
        {
            if (isCrash)
            {
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("CrashFromAppDomain", "Yes");
            }

            // This fixed category separates storage failures from reports sent by Log.
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ExceptionCategory", "StorageError");

            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("CurrentPage", UI.Model.OpenViewMessage.CurrentValue);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("PreviousPage", UI.Model.OpenViewMessage.PreviousValue);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ErrorMessage", ex?.Message);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("ExceptionType", ex?.GetType().ToString());
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("Source", ex?.Source);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("TargetSite", ex?.TargetSite?.Name);
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StorageFileName", storageName);
            // Only whether the fingerprint is null or empty is sent, as Empty or Set; the value
            // itself is never recorded.
            Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("FingerprintVal", string.IsNullOrEmpty(fingerprint) ? "Empty" : "Set");

            // From here on the branches match Log: the inner-exception keys come first, then
            // splitting at the same 1000-character threshold.
            if (ex.InnerException != null)
            {
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionMessage", ex?.InnerException.Message);
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionType", ex?.InnerException?.GetType().ToString());
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionSource", ex?.InnerException.Source);
                Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionTargetSite", ex?.InnerException?.TargetSite?.Name);

                if (ex?.InnerException?.StackTrace?.Length > 1000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace-Chunk1", ex?.InnerException?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace-Chunk2", ex?.InnerException?.StackTrace?.Substring(1000));

                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                }
                else
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("InnerExceptionStackTrace", ex?.InnerException?.StackTrace);

                    if (ex?.StackTrace?.Length > 1000)
                    {
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000));
                    }
                    else
                    {
                        Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                    }
                }
            }
            else
            {
                // Three chunks above 2000 characters, two above 1000, otherwise one key, as in
                // Log.
                if (ex?.StackTrace?.Length > 2000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk3", ex?.StackTrace?.Substring(2000));
                }
                else if (ex?.StackTrace?.Length > 1000)
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk1", ex?.StackTrace?.Substring(0, 1000));
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace-Chunk2", ex?.StackTrace?.Substring(1000));
                }
                else
                {
                    Firebase.Crashlytics.FirebaseCrashlytics.Instance.SetCustomKey("StackTrace", ex?.StackTrace);
                }
            }

            Firebase.Crashlytics.FirebaseCrashlytics.Instance.RecordException(Java.Lang.Throwable.FromException(ex));
        }
    }
}
