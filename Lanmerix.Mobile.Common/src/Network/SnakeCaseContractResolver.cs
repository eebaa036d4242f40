namespace Lanmerix.Mobile.Common.Network;

using System;
using System.Text.RegularExpressions;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

/// <summary>
/// Json.NET contract resolver to translate property names to snake-case.
/// </summary>
public class SnakeCaseContractResolver : DefaultContractResolver
{
    /// <summary>
    /// Regex for translating camel-case to snake-case.
    /// </summary>
    static Regex snakeCaseRegex = new Regex("([a-z0-9])([A-Z])");

    /// <inheritdoc />
    protected override string ResolvePropertyName(string propertyName)
    {
      // Adds an underscore before an upper-case letter that follows a lower-case letter or digit,
      // then lower-cases the whole name: AccountId gives account_id and Item2Name gives
      // item2_name; runs of capitals stay joined, so URLPath gives urlpath.
      return snakeCaseRegex.Replace(propertyName, "$1_$2").ToLowerInvariant();
    }
}
