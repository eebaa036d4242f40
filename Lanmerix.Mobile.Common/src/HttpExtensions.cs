/*
 * Maps an upper-case HTTP verb to its HttpMethod; matching is case-sensitive, and any other text,
 * including lowercase or null, falls back to GET.
 */
using System.Net.Http;

namespace Lanmerix.Mobile.Common
{
	public static class HttpExtensions
    {
		public static HttpMethod ToHttpMethod(this string method)
		{
			switch (method)
			{
				case "GET": return HttpMethod.Get;
				case "POST": return HttpMethod.Post;
				case "PUT": return HttpMethod.Put;
				case "DELETE": return HttpMethod.Delete;
				case "OPTIONS": return HttpMethod.Options;
				case "HEAD": return HttpMethod.Head;
				case "TRACE": return HttpMethod.Trace;
				default: return HttpMethod.Get;
			}
		}
	}
}
