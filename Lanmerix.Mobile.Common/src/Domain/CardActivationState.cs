/*
 * Card activation states; NotIssued has no EnumMember wire name, unlike the other three.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum CardActivationState
    {
        [EnumMember(Value = "ACTIVATED")]
        Activated,
        [EnumMember(Value = "NOT_ACTIVATED")]
        NotActivated,
        [EnumMember(Value = "CALL_TO_ACTIVATE")]
        CallToActivate,
        NotIssued
    }

}
