/*
 * Declares the one-time-passcode security calls: provisioning by phone number, activation with a
 * client public key and evidence, device activation, challenge messages, and sending and reading
 * SMS confirmations. Every call returns an IApiResult, and RequestFailed comes from
 * INetworkDefinition.
 */
using Lanmerix.Mobile.Common.Domain.Security;

using System;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Network.Security;

public interface ILanmerixSecurityApi : INetworkDefinition {
    Task<IApiResult<OtpProvisioning>> PostProvisioning(string phoneNumber);

    Task<IApiResult<OtpActivationResponse>> PostProvisioningActivate(string provisioningId, string clientPublicKey, string clientEvidence);

    Task<IApiResult<string>> PostProvisioningDeviceActivate(string deviceId, string userId);

    Task<IApiResult<string>> PostChallengeTransactionMessage(string userId);

    Task<IApiResult<bool>> PostDeactivationSMS(string phoneNumber, string deviceModel, String deviceName, String messageType);
    Task<IApiResult<ReadSMSResponse>> ReadConfirmationSMS(string phoneNumber, DateTime messageTimestamp);
}
