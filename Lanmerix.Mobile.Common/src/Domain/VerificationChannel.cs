/*
 * Verification channels. Sms and Email travel in lower case, and Landline travels as "ivm".
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum VerificationChannel
    {
        [EnumMember(Value = "sms")]
        Sms,
        [EnumMember(Value = "email")]
        Email,
        [EnumMember(Value = "ivm")]
        Landline
    }
}
