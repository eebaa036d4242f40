/*
 * Holds only the Id of a registered payment card.
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class PaymentRegisteredCard
{
    public string Id { get; set; }
}
