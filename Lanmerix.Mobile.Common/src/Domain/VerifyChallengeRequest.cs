/*
 * Request and decoded shapes for verifying a challenge, plus its outcome. The request maps CRes to
 * "c_res", while VerifyChallengeDecodeData repeats the same transaction fields under lower-case
 * names that are serialized as written.
 */
using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Domain;

public class VerifyChallengeRequest
{
    public string ServerTransactionId { get; set; }

    [JsonProperty("c_res")]
    public string CRes { get; set; }
    public string AcsTransactionId { get; set; }
    public string MessageExtension { get; set; }
    public string MessageType { get; set; }
    public string MessageVersion { get; set; }
    public string TransactionStatus { get; set; }
}

public class VerifyChallengeDecodeData
{
    public string threeDSServerTransID { get; set; }
    public string acsTransID { get; set; }
    public string message_extension { get; set; }
    public string messageType { get; set; }
    public string messageVersion { get; set; }
    public string transStatus { get; set; }
}

public class VerifyChallengeResponse
{
    public string Outcome { get; set; }
    public string AuthCode { get; set; }
}
