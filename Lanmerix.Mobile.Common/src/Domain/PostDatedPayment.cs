/*
 * A list of PaymentPostDated items, marked with the embedded key name "post_dated_payment".
 */
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

[MagicBoxEmbeddedHalKeyName("post_dated_payment", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class PostDatedPayment : List<PaymentPostDated>
{
}
