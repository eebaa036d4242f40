/*
 * Wraps the callback-based FingerprintManagerCompat.Authenticate in a Task. Each call gets a fresh
 * callback whose TaskCompletionSource is set by the first callback event, and a .NET
 * CancellationToken is bridged to an Android CancellationSignal. Because TrySetResult ignores
 * later calls, one task reports only the first event of a scan, so further attempts need a new
 * call.
 */
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using static AndroidX.Core.Hardware.Fingerprint.FingerprintManagerCompat;

namespace Lanmerix.Mobile.Platform.Droid.Biometric;

static class FingerprintAsyncExtensions
{
    public static Task<DroidFingerprintResult> AuthenticateAsync(this FingerprintManagerCompat manager,
        FingerprintManagerCompat.CryptoObject cryptoObject = null, int flags = 0,
        CancellationToken cancellationToken = default(CancellationToken))
    {
        var callback = new FingerprintCallback();

        manager.Authenticate(cryptoObject, flags, AsCancellationSignal(cancellationToken), callback, null);

        return callback.Task;
    }

    static CancellationSignal AsCancellationSignal(CancellationToken token)
    {
        var cancellationSignal = new CancellationSignal();

        // A default token can never be cancelled, so no registration is made; the signal is still
        // created and passed to Authenticate.
        if (token != CancellationToken.None)
        {
            // Cancelling the token cancels the signal, which asks the system to stop the scan.
            token.Register(cancellationSignal.Cancel);
        }

        return cancellationSignal;
    }

    class FingerprintCallback : AuthenticationCallback
    {
        /// <summary>
        /// Error code 5 is reported as a cancellation instead of as an error.
        /// </summary>
        const int RESULT_CANCELLED = 5;
        /// <summary>
        /// Set at most once; every later callback from the same scan is dropped by TrySetResult.
        /// </summary>
        readonly TaskCompletionSource<DroidFingerprintResult> tcs = new TaskCompletionSource<DroidFingerprintResult>();

        public Task<DroidFingerprintResult> Task
        {
            get { return tcs.Task; }
        }

        public override void OnAuthenticationSucceeded(AuthenticationResult result)
        {
            tcs.TrySetResult(new FingerprintResultSucceeded(result.CryptoObject));
        }

        public override void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString)
        {
            tcs.TrySetResult(new FingerprintResultHelp(helpMsgId, helpString));
        }

        public override void OnAuthenticationFailed()
        {
            tcs.TrySetResult(new FingerprintResultFailed());
        }

        public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
        {
            if (errMsgId == RESULT_CANCELLED)
            {
                tcs.TrySetResult(new FingerprintResultCancelled());
            }
            else
            {
                tcs.TrySetResult(new FingerprintResultError(errMsgId, errString));
            }
        }
    }
}
