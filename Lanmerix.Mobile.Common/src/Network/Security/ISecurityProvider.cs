using System;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.Security;

/// <summary>
/// Returns the security provider to use; callers should not assume which one.
/// </summary>
public interface ISecurityProviderResolver {
    ISecurityProvider Resolve();
}

/// <summary>
/// Handles device registration, PIN login and device risk profiling. Registration goes from
/// NotCompleted to LicenceCompleted once the licence key is validated, then to Completed when the
/// PIN is set.
/// </summary>
public interface ISecurityProvider {
    Task<bool> RequestOtp(string phoneNumber);

    Task<bool> ValidateActivationCode(string activationCode);

    Task<SecurityValidatePinResult> ValidatePin(string pin, PinEntryMethod method);

    Task<SecurityLoginResult> PerformLoginAsync(string pin, PinEntryMethod method);

    Task<bool> RefreshLoginAsync();

    Task<SecurityRegistrationState> GetRegistrationState();

    // done when the licence key is successfully validate
    Task MarkRegistrationCompleted();

    Task NukeRegistration();

    /// <summary>
    /// Attempts are counted separately for login and for the activation code.
    /// </summary>
    Task<int> GetAttemptsRemaining(SecurityItem item);

    Task<int> GetAttemptsMade(SecurityItem item);

    Task ResetAttempts(SecurityItem item);

    Task<string> GetOtpPhoneNumber();

    Task<string> GetUserId();

    Task<string> Encrypt(string data);

    Task<string> Decrypt(string data);

    Task<string> GetInstallationId();

    Task<bool> SendRegistrationWarningOTP(string phoneNumber, string messageType);

    Task<bool> ReadOTPMessageReceived(string phoneNumber, DateTime messageTimestamp);

    Task<bool> HealthCheck();

    /// <summary>
    /// Device risk profiling; GetTmxSessionId returns the session id that the profiling produced.
    /// </summary>
    Task ProfileDevice();

    Task<string> GetTmxSessionId();

    Task GetPreLoginToggles();
}

/// <summary>
/// Login outcome. DeviceBlacklisted blocks this device, while AccountBlacklisted blocks the account
/// once it goes over its limit.
/// </summary>
public enum SecurityLoginResult {
    /// <summary>
    /// Successfully logged in
    /// </summary>
    OK,

    /// <summary>
    /// No PIN
    /// </summary>
    NoRegistrationData,

    /// <summary>
    /// Invalid PIN
    /// </summary>
    InvalidPin,

    /// <summary>
    /// Device has ben blacklisted from logging in
    /// </summary>
    DeviceBlacklisted,

    /// <summary>
    /// ApiFailure is a server-side failure and NoConnection means there was no network; both are
    /// separate from a wrong PIN.
    /// </summary>
    ApiFailure,
    NoConnection,

    /// <summary>
    /// Account over configured limit
    /// </summary>
    AccountBlacklisted,

    DeviceNotLinkedToAccount,
    PasscodeInUse,
    PasscodePreviouslyUsed,

    /// <summary>
    /// No answer in time
    /// </summary>
    Timeout
}

/// <summary>
/// Result of checking a PIN. TooWeak means the PIN was rejected as too easy, not that it did not
/// match.
/// </summary>
public enum SecurityValidatePinResult {
    /// <summary>
    /// PIN is OK
    /// </summary>
    OK,

    /// <summary>
    /// Can't run, there is no PIN
    /// </summary>
    NotValid,

    /// <summary>
    /// PIN is too easy
    /// </summary>
    TooWeak,

    /// <summary>
    /// Device is not trusted
    /// </summary>
    DeviceBlacklisted,

    ApiFailure,
    NoConnection,

    /// <summary>
    /// Maximum number of retry attempts has been breached
    /// </summary>
    AccountBlacklisted
}

public enum SecurityRegistrationState {
    /// <summary>
    /// Registration is missing OTP, activation code or PIN
    /// </summary>
    NotCompleted,

    /// <summary>
    /// Licence key has been validated successfully, pending PIN creation
    /// </summary>
    LicenceCompleted,

    /// <summary>
    /// Setup pin is completed
    /// </summary>
    Completed
}

public enum PinEntryMethod {
    Manual,
    Biometric
}
