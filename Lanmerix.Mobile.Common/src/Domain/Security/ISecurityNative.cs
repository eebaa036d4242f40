namespace Lanmerix.Mobile.Common.Domain.Security;

/// <summary>
/// Interface for accessing functions inside the native part of the security code
/// </summary>
public interface ISecurityNative
{
    /// <summary>
    /// Returns the last error code received
    /// </summary>
    int LastErrorCode { get; }

    /// <summary>
    /// Validates that the checksum for an OTP matches
    /// </summary>
    /// <param name="otp">The OTP to validate</param>
    /// <returns>True if the OTP checksum matches, false otherwise</returns>
    bool ValidateSRPUserPasswordChecksum(string otp);

    /// <summary>
    /// Generates an SRP client key
    /// </summary>
    /// <returns>The generated SRP client key</returns>
    SRPClientKey GenerateSRPClientKey();

    /// <summary>
    /// Generates an SRP session key
    /// </summary>
    /// <param name="clientPublicKey">The client's public key</param>
    /// <param name="clientPrivateKey">The client's private key</param>
    /// <param name="serverKey">The server's public key</param>
    /// <param name="userId">The user ID</param>
    /// <param name="pin">The PIN value</param>
    /// <param name="salt">The salt value</param>
    /// <returns>The generated SRP session key</returns>
    SRPSessionKey GenerateSRPSessionKey(string clientPublicKey, string clientPrivateKey, string serverKey, string userId, string pin, string salt);

    /// <summary>
    /// Verifies a server evidence message
    /// </summary>
    /// <param name="clientPublicKey">The client's public key</param>
    /// <param name="clientEvidence">The client's evidence value</param>
    /// <param name="serverEvidence">The server's evidence value</param>
    /// <param name="sessionKey">The session key</param>
    /// <returns>True of the evidence is verified correct</returns>
    bool VerifySRPServerEvidenceMessage(string clientPublicKey, string clientEvidence, string serverEvidence, string sessionKey);

    /// <summary>
    /// Attempts to decrypt data
    /// </summary>
    /// <param name="sessionKey">The session key</param>
    /// <param name="encryptedData">The encrypted data to decrypt</param>
    /// <param name="encryptionCounter">The encryption counter value</param>
    /// <param name="mac">The mac value</param>
    /// <returns>The decrypted data</returns>
    string DecryptSRPData(string sessionKey, string encryptedData, string encryptionCounter, string mac);

    /// <summary>
    /// Attempts to decrypt data
    /// </summary>
    /// <param name="sessionKey">The session key</param>
    /// <param name="encryptedData">The encrypted data to decrypt</param>
    /// <param name="encryptionCounter">The encryption counter value</param>
    /// <param name="mac">The mac value</param>
    /// <returns>The decrypted data</returns>
    byte[] DecryptSRPDataAsByte(string sessionKey, string encryptedData, string encryptionCounter, string mac);

    /// <summary>
    /// Parses a secure channel message
    /// </summary>
    /// <param name="msg">The message to parse</param>
    /// <returns>The parsed secure channel message</returns>
    object ParseSecureChannelMessage(string msg);

    /// <summary>
    /// Generates an activate license response
    /// </summary>
    /// <param name="sv">The sv data</param>
    /// <param name="scm">The scm data</param>
    /// <param name="fingerprint">The device fingerprint</param>
    /// <returns>The activate license response</returns>
    ActivateLicenseResponse MultiDeviceActivateLicense(byte[] sv, object scm, string fingerprint);

    /// <summary>
    /// Generates a multi device activate instance
    /// </summary>
    /// <param name="sv">The sv data</param>
    /// <param name="dv">The dv data</param>
    /// <param name="scm">The scm data</param>
    /// <param name="password">The password</param>
    /// <param name="fingerprint">The device fingerprint</param>
    /// <returns>The bytes result of the operation</returns>
    byte[] MultiDeviceActivateInstance(byte[] sv, byte[] dv, object scm, string password, string fingerprint);

    /// <summary>
    /// Generates a signature from a secure channel message
    /// </summary>
    /// <param name="sv">The sv data</param>
    /// <param name="dv">The dv data</param>
    /// <param name="scm">The scm data</param>
    /// <param name="password">The password</param>
    /// <param name="fingerprint">The device fingerprint</param>
    /// <param name="timeShift">The time shift value</param>
    /// <param name="appIndex">The application index</param>
    /// <returns>The generated signature</returns>
    SecureChannelSignature GenerateSignatureFromSecureChannel(byte[] sv, byte[] dv, object scm, string password, string fingerprint, int timeShift, int appIndex);

    /// <summary>
    /// Encrypts data via scm
    /// </summary>
    /// <param name="data">The data to encrypt</param>
    /// <param name="sv">The sv data</param>
    /// <param name="dv">The dv data</param>
    /// <param name="fingerprint">The device fingerprint</param>
    /// <returns>The encrypted data</returns>
    byte[] EncryptDataViaSCM(string data, byte[] sv, byte[] dv, string fingerprint);

    /// <summary>
    /// Decrypts the secure channel message
    /// </summary>
    /// <param name="scm">The scm data</param>
    /// <param name="sv">The sv data</param>
    /// <param name="dv">The dv data</param>
    /// <param name="fingerprint">The device fingerprint</param>
    /// <returns>The decrypted message</returns>
    string DecryptSCM(object scm, byte[] sv, byte[] dv, string fingerprint);
}
