/*
 * Adapts Digipass SDK and DSAPP client calls to ISecurityNative, covering secure-channel parsing,
 * encryption and decryption, signature generation, multi-device activation, and SRP key exchange.
 * Each method first resets LastErrorCode to 0, then stores either a nonzero SDK return code or a
 * caught DSAPPException's code. Callers must read LastErrorCode right after the call they care
 * about. Secure-channel messages travel as object, and methods cast them back to
 * SecureChannelMessage, so the object from ParseSecureChannelMessage is what they expect. Password
 * arguments are copied into byte arrays that are zeroed after the SDK call.
 */
using System;
using Com.Zenmerex.Digipass.Sdk;
using System.Text;
using Com.Zenmerex.Dsapp.Client;
using Lanmerix.Mobile.Common.Domain.Security;
using Com.Zenmerex.Dsapp.Client.Responses;
using Com.Zenmerex.Digipass.Sdk.Models;
using Com.Zenmerex.Digipass.Sdk.Responses;
using Com.Zenmerex.Dsapp.Client.Exceptions;
using Java.Util;

namespace Lanmerix.Mobile.Platform.Droid
{
    public class SecurityNative : ISecurityNative
    {
        /// <summary>
        /// Holds only the most recent call's outcome; 0 means that call recorded no error code.
        /// </summary>
        public int LastErrorCode { get; private set; }

        public string DecryptSCM(object scm, byte[] sv, byte[] dv, string fingerprint)
        {
            LastErrorCode = 0;
            try
            {
                // The cast throws InvalidCastException for anything but a SecureChannelMessage,
                // and only DSAPPException is caught here.
                var decryptedMessage = DigipassSDK.DecryptSecureChannelMessageBody(sv, dv, (SecureChannelMessage)scm, fingerprint);
                if(decryptedMessage.ReturnCode == 0)
                {
                    return decryptedMessage.MessageBody;
                }
                LastErrorCode = decryptedMessage.ReturnCode;
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }
            return null;
        }

        public string DecryptSRPData(string sessionKey, string encryptedData, string encryptionCounter, string mac)
        {
            LastErrorCode = 0;
            try
            {
                var data = DSAPPClient.DecryptSRPData(sessionKey, encryptedData, encryptionCounter, mac);
                // A null result returns null while LastErrorCode stays 0, so a null result alone
                // does not mean an error code exists.
                if (data != null)
                    return Encoding.UTF8.GetString(data);
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }
            return null;
        }

        public byte[] DecryptSRPDataAsByte(string sessionKey, string encryptedData, string encryptionCounter, string mac)
        {
            LastErrorCode = 0;
            try
            {
                // Unlike DecryptSRPData, the raw bytes are returned as given, including null.
                var data = DSAPPClient.DecryptSRPData(sessionKey, encryptedData, encryptionCounter, mac);
                return data;
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }
            return null;
        }

        public byte[] EncryptDataViaSCM(string data, byte[] sv, byte[] dv, string fingerprint)
        {
            LastErrorCode = 0;
            try
            {
                var encryptedData = DigipassSDK.GenerateSecureChannelInformationMessage(sv, dv, data, 0x01, fingerprint);
                if (encryptedData.ReturnCode == 0)
                {
                    // The encrypted message's RawData string is returned as its UTF-8 bytes.
                    return Encoding.UTF8.GetBytes(encryptedData.SecureChannelMessage.RawData);
                }
                LastErrorCode = encryptedData.ReturnCode;
            }
            catch(DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }
            return null;
        }

        public SecureChannelSignature GenerateSignatureFromSecureChannel(byte[] sv, byte[] dv, object scm, string password, string fingerprint, int timeShift, int appIndex)
        {
            LastErrorCode = 0;

            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            // The length argument is password.Length, the UTF-16 character count. It equals
            // passwordBytes.Length only when each character encodes as one UTF-8 byte.
            var responseSignature = DigipassSDK.GenerateSignatureFromSecureChannelMessageWithBytePassword(sv, dv,
                         (SecureChannelMessage)scm, passwordBytes, password.Length, timeShift, appIndex, fingerprint);

            // This zeroes only the byte copy; the password string itself is left in memory.
            Array.Clear(passwordBytes, 0, passwordBytes.Length);

            // A nonzero ReturnCode is reported even when HostCode or Response is null; a successful
            // response without both values returns null.
            if (responseSignature != null && (responseSignature.ReturnCode != 0 || (responseSignature.HostCode != null && responseSignature.Response != null)))
            {
                if(responseSignature.ReturnCode != 0)
                {
                    LastErrorCode = responseSignature.ReturnCode;
                    return new SecureChannelSignature { ErrorCode = responseSignature.ReturnCode };
                }
                // HostCode and Response come back from the SDK as strings and are returned as
                // UTF-8 bytes.
                return new SecureChannelSignature { HostCode = Encoding.UTF8.GetBytes(responseSignature.HostCode), Response = Encoding.UTF8.GetBytes(responseSignature.Response) };
            }
            // Reached for a null SDK response or a success missing either value; LastErrorCode
            // stays 0 in both cases.
            return null;
        }

        public SRPClientKey GenerateSRPClientKey()
        {
            LastErrorCode = 0;
            try
            {
                var clientKeys = DSAPPClient.GenerateSRPClientEphemeralKey();

                if (clientKeys != null)
                {
                    // The ephemeral key pair is returned as given, and its public key is later
                    // passed to GenerateSRPSessionKey and VerifySRPServerEvidenceMessage.
                    return new SRPClientKey { ClientPublicKey = clientKeys.ClientEphemeralPublicKey, ClientPrivateKey = clientKeys.ClientEphemeralPrivateKey };
                }
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }

            return null;
        }

        public SRPSessionKey GenerateSRPSessionKey(string clientPublicKey, string clientPrivateKey, string serverKey, string userId, string pin, string salt)
        {
            LastErrorCode = 0;
            try
            {
                var sessionKeys = DSAPPClient.GenerateSRPSessionKey(clientPublicKey, clientPrivateKey, serverKey, userId, pin, salt);

                if (sessionKeys != null)
                {
                    // The evidence message is meant for the server; the session key is used by
                    // DecryptSRPData and VerifySRPServerEvidenceMessage.
                    return new SRPSessionKey { ClientEvidenceMessage = sessionKeys.ClientEvidenceMessage, SessionKey = sessionKeys.SessionKey };
                }
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }

            return null;
        }

        public byte[] MultiDeviceActivateInstance(byte[] sv, byte[] dv, object scm, string password, string fingerprint)
        {
            LastErrorCode = 0;
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
            var resp = DigipassSDK.MultiDeviceActivateInstanceWithBytePassword(sv, dv, (SecureChannelMessage)scm, passwordBytes, password.Length, fingerprint);
            Array.Clear(passwordBytes, 0, passwordBytes.Length);
            if(resp != null)
            {
                if(resp.ReturnCode != 0)
                {
                    LastErrorCode = resp.ReturnCode;
                    return null;
                }
                // On success only the dynamic vector is returned.
                return resp.GetDynamicVector();
            }
            return null;
        }

        public ActivateLicenseResponse MultiDeviceActivateLicense(byte[] sv, object scm, string fingerprint)
        {
            LastErrorCode = 0;
            // The static vector bytes are decoded as UTF-8 to build the string argument the SDK
            // takes.
            var resp = DigipassSDK.MultiDeviceActivateLicense((SecureChannelMessage)scm, Encoding.UTF8.GetString(sv), fingerprint, 0x0, 0L);
            if(resp != null)
            {
                if(resp.ReturnCode != 0)
                {
                    LastErrorCode = resp.ReturnCode;
                    return null;
                }
                // A successful activation yields the device code plus both static and dynamic
                // vectors.
                return new ActivateLicenseResponse { DeviceCode = resp.DeviceCode, StaticVector = resp.GetStaticVector(), DynamicVector = resp.GetDynamicVector() };
            }
            return null;
        }

        public object ParseSecureChannelMessage(string msg)
        {
            LastErrorCode = 0;
            var resp = DigipassSDK.ParseSecureChannelMessage(msg);
            // On a nonzero code the message is dropped and null is returned. Otherwise the parsed
            // object is returned for the other methods to cast back to SecureChannelMessage.
            if(resp?.ReturnCode != 0)
            {
                LastErrorCode = resp.ReturnCode;
                return null;
            }
            return resp?.Message;
        }

        public bool ValidateSRPUserPasswordChecksum(string otp)
        {
            LastErrorCode = 0;
            try
            {
                // Failure is signalled only by a thrown DSAPPException, so reaching the next line
                // means the checksum is valid.
                DSAPPClient.ValidateSRPUserPasswordChecksum(otp);
                return true;
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }

            return false;
        }

        public bool VerifySRPServerEvidenceMessage(string clientPublicKey, string clientEvidence, string serverEvidence, string sessionKey)
        {
            LastErrorCode = 0;
            try
            {
               // As with checksum validation, success is the absence of a DSAPPException.
               DSAPPClient.VerifySRPServerEvidenceMessage(clientPublicKey, clientEvidence, serverEvidence, sessionKey);

                return true;
            }
            catch (DSAPPException e)
            {
                LastErrorCode = e.ErrorCode;
            }

            return false;
        }
    }
}
