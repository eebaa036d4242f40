/*
 * Sends the app's OTP provisioning, activation, challenge and SMS requests to the security server,
 * each through the same path inherited from MagicBoxBase. Every method passes its own name and
 * arguments to GetAPIEndpointForMethod to get its endpoint. When the method sends a body, it
 * serialises an anonymous object of its arguments, secured when the endpoint's
 * ShouldUseSecureMessaging says so. It then awaits GetResultAsync for the typed reply. Paths with
 * a placeholder are filled by FormatEndpoint and passed as the formatted endpoint.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain.Security;

namespace Lanmerix.Mobile.Common.Network.Security;

/// <summary>
/// The security server (ApiSecurity in the build constants): OTP provisioning and activation
/// before login, so no call carries a bearer token.
/// </summary>
public class LanmerixSecurityApi : MagicBoxBase, ILanmerixSecurityApi
{
    /// <summary>
    /// Every dependency goes straight to the base class; this class keeps no state of its own
    /// beyond CurrentAPI.
    /// </summary>
    public LanmerixSecurityApi(HttpMessageHandler messageHandler,
        IPlatformService platformService,
        ISecurityProviderResolver security,
        IBearerTokenStorage tokenStorage,
        IMessengerHub messenger)
        : base(messageHandler, security, platformService, messenger, tokenStorage)
    {
        // Uses the same ExternalSecurity | UAT flags that every endpoint attribute in this class
        // carries.
        CurrentAPI = APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT;
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/provisioning", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<OtpProvisioning>> PostProvisioning(string phoneNumber)
    {
        var endpoint = GetAPIEndpointForMethod("PostProvisioning", phoneNumber);
        // The anonymous type takes its property name from the parameter, so renaming phoneNumber
        // renames the property that is serialised into the body.
        return await GetResultAsync<OtpProvisioning>(endpoint, content: await SerialiseContentAsync(new { phoneNumber }, endpoint.ShouldUseSecureMessaging));
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/provisioning/{provisioningId}/activate", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<OtpActivationResponse>> PostProvisioningActivate(string provisioningId, string clientPublicKey, string clientEvidence)
    {
        var endpoint = GetAPIEndpointForMethod("PostProvisioningActivate", provisioningId, clientPublicKey, clientEvidence);
        // The provisioning id goes only into the path, by the key matching the {provisioningId}
        // placeholder; the body carries just the public key and the evidence.
        var text = FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string> { { "provisioningId", provisioningId } });
        return await GetResultAsync<OtpActivationResponse>(endpoint, content: await SerialiseContentAsync(new { clientPublicKey, clientEvidence }, endpoint.ShouldUseSecureMessaging), formattedEndpoint: text);
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/provisioning/device/activate", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<string>> PostProvisioningDeviceActivate(string deviceId, string userId)
    {
        var endpoint = GetAPIEndpointForMethod("PostProvisioningDeviceActivate", deviceId, userId);
        return await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(new { deviceId, userId }, endpoint.ShouldUseSecureMessaging));
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/users/{userId}/challenge", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<string>> PostChallengeTransactionMessage(string userId)
    {
        var endpoint = GetAPIEndpointForMethod("PostChallengeTransactionMessage", userId);
        var text = FormatEndpoint(endpoint.Endpoint, new Dictionary<string, string> { { "userId", userId } });
        // No content is passed, so the challenge request has no body and the user id travels only
        // in the path.
        return await GetResultAsync<string>(endpoint, formattedEndpoint: text);
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/sms/deactivation", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<bool>> PostDeactivationSMS(string phoneNumber, string deviceModel, String deviceName, String messageType)
    {
        var endpoint = GetAPIEndpointForMethod("PostDeactivationSMS", phoneNumber, deviceModel, deviceName, messageType);
        var response = await GetResultAsync<string>(endpoint, content: await SerialiseContentAsync(new { phoneNumber, deviceModel, deviceName, messageType }, endpoint.ShouldUseSecureMessaging));
        // The reply is read as text, and the result is true only for exactly "true": "True", "
        // true" or a null Response all give false.
        return response.WithResult(response.Response == "true");
    }

    [APIEndpoint(APIDefinitionIdentifier.ExternalSecurity | APIDefinitionIdentifier.UAT, "/sms/confirmation", APIDefinitionHttpMethod.Post)]
    public async Task<IApiResult<ReadSMSResponse>> ReadConfirmationSMS(string phoneNumber, DateTime messageTimestamp)
    {
        var endpoint = GetAPIEndpointForMethod("ReadConfirmationSMS", phoneNumber, messageTimestamp);
        // The phone number and the message timestamp go together in the body; nothing is placed in
        // the path.
        return await GetResultAsync<ReadSMSResponse>(endpoint, content: await SerialiseContentAsync(new { phoneNumber, messageTimestamp }, endpoint.ShouldUseSecureMessaging));
    }
}
