/*
 * Outcomes of a change-of-address check, from blocks and unsupported addresses to proceeding with
 * the change. Each EnumMember value spells the member name exactly. A member can therefore be
 * renamed only if its EnumMember value is kept.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum ChangeOfAddressOutcome
    {
        [EnumMember(Value = "PreventedBlockOrAge")]
        PreventedBlockOrAge,
        [EnumMember(Value = "TemporaryOrBFPOAddress")]
        TemporaryOrBFPOAddress,
        [EnumMember(Value = "FutureChangeOfAddress")]
        FutureChangeOfAddress,
        [EnumMember(Value = "LostAndStolenCard")]
        LostAndStolenCard,
        [EnumMember(Value = "UnableToFindAddress")]
        UnableToFindAddress,
        [EnumMember(Value = "UnableDueToTechinalIssues")]
        UnableDueToTechinalIssues,
        [EnumMember(Value = "ProceedWithChangeOfAddress")]
        ProceedWithChangeOfAddress,
        [EnumMember(Value = "AddressContainsEmptyFields")]
        AddressContainsEmptyFields
    }
}
