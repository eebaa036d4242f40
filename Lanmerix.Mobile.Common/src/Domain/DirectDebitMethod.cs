/*
 * Direct debit amount choices. MinimumAmount travels as MIN_PAYMENT, and Scheduled is the only
 * member without an EnumMember wire name.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain;

public enum DirectDebitMethod
{
    [EnumMember(Value = "NOT_SELECTED")]
    NotSelected,
    [EnumMember(Value = "MIN_PAYMENT")]
    MinimumAmount,
    [EnumMember(Value = "FIXED_PERCENTAGE")]
    Percentage,
    [EnumMember(Value = "FIXED_AMOUNT")]
    FixedAmount,
    [EnumMember(Value = "FULL_BALANCE")]
    FullBalance,
    Scheduled
}
