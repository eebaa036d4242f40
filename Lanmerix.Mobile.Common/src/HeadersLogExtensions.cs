/*
 * Renders HTTP request or response headers as "Name: value" lines for logging, masking credential
 * and cookie values. Message and content headers are merged first, then written to the caller's
 * StringBuilder with a trailing blank line.
 */
using System.Net.Http.Headers;
using System.Text;

public static class HeadersLogExtensions
{
    /// <summary>
    /// Matched case-insensitively; the header name is still written, only its value becomes ***.
    /// </summary>
    private static readonly HashSet<string> SensitiveHeaders = new(StringComparer.OrdinalIgnoreCase)
    {
        "Authorization", "Proxy-Authorization", "Cookie", "Set-Cookie"
    };

    public static string AllHeadersToString(this HttpRequestMessage request)
    {
        var builder = new StringBuilder();
        LogHttpHeaders(builder, request.Headers, request.Content?.Headers);

        return builder.ToString();
    }

    public static string AllHeadersToString(this HttpResponseMessage request)
    {
        var builder = new StringBuilder();
        LogHttpHeaders(builder, request.Headers, request.Content?.Headers);

        return builder.ToString();
    }

    public static void LogHttpHeaders(StringBuilder sb, HttpHeaders headers, HttpContentHeaders contentHeaders)
    {
        var combinedHeaders = MergeAllHeaders(headers, contentHeaders);
        // A header with several values gives one line per value.
        foreach (var kv in combinedHeaders)
        foreach (var value in kv.Value)
            sb.AppendLine($"{kv.Key}: {(SensitiveHeaders.Contains(kv.Key) ? "***" : value)}");

        sb.AppendLine();
    }

    private static Dictionary<string, IEnumerable<string>> MergeAllHeaders(HttpHeaders headers, HttpContentHeaders contentHeaders)
    {
        var dict = headers.ToDictionary(x => x.Key, x => x.Value);

        // Null when the message has no body; a name already among the message headers keeps the
        // message's value.
        if (contentHeaders != null)
            foreach (var kvp in contentHeaders)
                if (!dict.ContainsKey(kvp.Key))
                    dict.Add(kvp.Key, kvp.Value);

        return dict;
    }
}
