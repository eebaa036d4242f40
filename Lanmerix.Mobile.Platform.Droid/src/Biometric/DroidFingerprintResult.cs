/*
 * Result types for one fingerprint authentication attempt. FingerprintAsyncExtensions completes
 * its task with one of these, and BiometricService switches on the concrete type. Succeeded
 * carries the crypto object, while help and error results copy the system's message into a string
 * when built.
 */
using Android.App;
using System.Runtime.CompilerServices;
using AndroidX.Core.Hardware.Fingerprint;
using AndroidX.Core.OS;
using Javax.Crypto;
using Java.Lang;

namespace Lanmerix.Mobile.Platform.Droid.Biometric;

abstract class DroidFingerprintResult { }

class FingerprintResultSucceeded : DroidFingerprintResult
{
    public FingerprintResultSucceeded(FingerprintManagerCompat.CryptoObject cryptoObject)
    {
        CryptoObject = cryptoObject;
    }

    public FingerprintManagerCompat.CryptoObject CryptoObject { get; }
}

/// <summary>
/// Contains information about non-fatal errors on the device, useful for deciding to let users know why they aren't able to login.
/// </summary>
class FingerprintResultHelp : DroidFingerprintResult
{
    public FingerprintResultHelp(int helpMessageId, ICharSequence helpString)
    {
        HelpMessageId = helpMessageId;
        // ToString runs at construction, so a null helpString throws here rather than later.
        HelpString = helpString.ToString();
    }

    public int HelpMessageId { get; }
    public string HelpString { get; }
}

class FingerprintResultFailed : DroidFingerprintResult { }

class FingerprintResultError : DroidFingerprintResult
{
    public int ErrorMessageId { get; }
    public string ErrorString { get; }

    public FingerprintResultError(int errorMessageId, ICharSequence errorString)
    {
        ErrorMessageId = errorMessageId;
        // The message is copied right away, so a null errorString throws during construction.
        ErrorString = errorString.ToString();
    }
}

class FingerprintResultCancelled : DroidFingerprintResult { }
