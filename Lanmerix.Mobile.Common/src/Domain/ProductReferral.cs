/*
 * A referral for a product: code, link and message, with ProductType written by enum name.
 */
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain;

public class ProductReferral
{
    public string Code { get; set; }
    public string Uri { get; set; }
    public string Message { get; set; }
    [JsonConverter(typeof(StringEnumConverter))]
    public ProductType ProductType { get; set; }
}
