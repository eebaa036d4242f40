/*
 * A list of ProductReferral items, marked with the embedded key name "product_referrals".
 */
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

[MagicBoxEmbeddedHalKeyName("product_referrals", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class ProductReferralList : List<ProductReferral>
{
}
