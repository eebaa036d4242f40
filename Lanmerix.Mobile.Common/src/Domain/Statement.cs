/*
 * A statement's id, ISO-formatted date, currency (by enum name) and balance, plus the list type
 * marked "statement".
 */
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class Statement
{
    public string Id { get; set; }
    [JsonConverter(typeof(IsoDateTimeConverter))]
    public DateTimeOffset Date { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public Currency Currency { get; set; }
    public int Balance { get; set; }
}

[MagicBoxEmbeddedHalKeyName("statement", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class StatementList : List<Statement>
{
}
