/*
 * A list of Product items, marked with the embedded key name "product".
 */
using System.CodeDom.Compiler;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

[MagicBoxEmbeddedHalKeyName("product", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class Products : List<Product>
{
}
