using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network.Security;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Decoded API response.
/// </summary>
public class DecodedResponse
{
	/// <summary>
	/// Content holds decrypted text when the body arrived encrypted.
	/// </summary>
	private DecodedResponse(string mimeType, string content, HttpStatusCode code, HttpResponseMessage originalResponse)
	{
		MimeType = mimeType;
		Content = content;
		StatusCode = code;
		OriginalResponse = originalResponse;
	}

	/// <summary>
	/// Decode HTTP response.
	/// </summary>
	/// <param name="response">Request result.</param>
	/// <param name="securityProvider">SecurityProvider to Decrypt with</param>
	/// <returns>Instance of decoded response.</returns>
	public static Task<DecodedResponse> Create(HttpResponseMessage response, ISecurityProvider securityProvider)
	{
		// Reading and decrypting run on the thread pool, away from the calling thread.
		return Task.Run(async () =>
		{
			var content = await response.Content.ReadAsStringAsync();
			// Empty bodies skip decryption even when the header marks them as encrypted.
			if (ResponseIsEncrypted(response) && !String.IsNullOrEmpty(content))
			{
				content = await securityProvider.Decrypt(content);
			}

			return new DecodedResponse(response.Content.Headers.ContentType?.MediaType, content, response.StatusCode, response);
		});
	}

	/// <summary>
	/// MIME type of received content.
	/// </summary>
	public string MimeType { get; }

	/// <summary>
	/// Content string.
	/// </summary>
	public string Content { get; }

	/// <summary>
	/// HTTP status code.
	/// </summary>
	public HttpStatusCode StatusCode { get; }

	/// <summary>
	/// Original HTTP response message.
	/// </summary>
	public HttpResponseMessage OriginalResponse { get; }

	/// <param name="response">HTTP response message</param>
	/// <returns>True if contetnt is encrypted</returns>
	private static bool ResponseIsEncrypted(HttpResponseMessage response)
	{
		// A response counts as encrypted only if it states a positive length and the exact
		// encrypted HAL media type; a missing length gives false. A positive length with no
		// content type throws.
		return response.Content.Headers.ContentLength > 0 &&
		       response.Content.Headers.ContentType.MediaType == "application/encrypted+hal+json";
	}
}
