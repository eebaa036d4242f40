/*
 * Payment outcomes, each sent by an upper-case EnumMember name such as AUTHORISED.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum PaymentOutcome
    {
        [EnumMember(Value = "AUTHORISED")]
        Authorised,
        [EnumMember(Value = "DECLINED")]
        Declined,
        [EnumMember(Value = "ERROR")]
        Error
    }
}
