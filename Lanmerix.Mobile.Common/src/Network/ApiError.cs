using Newtonsoft.Json;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Error body returned by the server. ErrorDescription has no JsonProperty, so its JSON name comes
/// from the serializer's contract resolver.
/// </summary>
public class ApiError
{
	/// <summary>
	/// Error type [OBAPI Specific].
	/// </summary>
	[JsonProperty("error")]
	public string ErrorName { get; set; }

	/// <summary>
	/// More detailed description of the error to help the client understand what they can do about it.
	/// </summary>
	public string ErrorDescription { get; set; }

	/// <summary>
	/// Backend operation ID for server logging.
	/// </summary>
	[JsonProperty("operation_id")]
	public string RequestId { get; set; }
}
