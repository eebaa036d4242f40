/*
 * Product types; the single member travels as "creditcard".
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum ProductType
    {
        [EnumMember(Value = "creditcard")]
        CreditCard
    }
}
