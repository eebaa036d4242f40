/*
 * Kinds of card loss. NotReceived travels as "NR", and StolenCardOrDetails has no EnumMember wire
 * name.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum LostAndStolenLossType
    {
        [EnumMember(Value = "NA")]
        NotApplicable,
        [EnumMember(Value = "Lost")]
        Lost,
        [EnumMember(Value = "Stolen")]
        Stolen,
        [EnumMember(Value = "NR")]
        NotReceived,
        StolenCardOrDetails
    }
}
