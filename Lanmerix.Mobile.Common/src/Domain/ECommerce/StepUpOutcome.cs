/*
 * Step-up outcomes. None is the default value 0 and has no EnumMember wire name.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using System.Runtime.Serialization;

public enum StepUpOutcome
{
    None,

    [EnumMember(Value = "Approved")] Approved,

    [EnumMember(Value = "Declined")] Declined,

    [EnumMember(Value = "DeclinedFraud")] DeclinedFraud
}
