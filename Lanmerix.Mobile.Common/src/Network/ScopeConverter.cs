/*
 * Filters and rewrites session scopes while reading JSON. Only entries wrapped as app features
 * survive, and each surviving scope string is flattened into an underscore-joined feature name.
 * Writing is not supported.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerix.Mobile.Common.Domain.LoginDetails;

namespace Lanmerix.Mobile.Common.Network;

/// <summary>
/// Provides support for deserialising the SessionScope list into the app-native format.
/// </summary>
public class ScopeConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        return objectType == typeof(List<SessionScope>);
    }

    /// <summary>
    /// Keeps only scopes like "_/_applications:bank:feature" and converts them to feature names like "_applications_bank".
    /// </summary>
    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        // A fresh default serializer reads the raw list and ignores the settings of the serializer
        // passed in; a JSON null yields an empty list.
        var list = JsonSerializer.CreateDefault().Deserialize<List<SessionScope>>(reader);
        if (list == null)
        {
            return new List<SessionScope>();
        }

        return list
            .Where(s => IsValidAppScope(s.Scope))
            .Select(s => ConvertToFeatureScope(s))
            .ToList();
    }

    private bool IsValidAppScope(string scope)
    {
        return scope.StartsWith("_/", StringComparison.OrdinalIgnoreCase) &&
            scope.EndsWith(":feature", StringComparison.OrdinalIgnoreCase);
    }

    private SessionScope ConvertToFeatureScope(SessionScope scope)
    {
        // For example, "_/a/b:c:feature" becomes "a/b:c", then "a/b_c", then "a_b_c".
        var converted = scope.Scope.Replace("_/", "").Replace(":feature", "").Replace(":", "_").Replace("/", "_");

        // The deserialised object is changed in place and returned, not copied.
        scope.Scope = converted;
        return scope;
    }

    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        //no op
    }
}
