/*
 * Popup kinds. Alert and Text differ from their wire names "ALERT" and "TEXT", while the other
 * members match their wire names in upper case.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum PopupType
    {
        [EnumMember(Value = "NONE")]
        NONE,
        [EnumMember(Value = "CLI")]
        CLI,
        [EnumMember(Value = "BT")]
        BT,
        [EnumMember(Value = "MT")]
        MT,
        [EnumMember(Value = "LOANS")]
        LOANS,
        [EnumMember(Value = "ALERT")]
        Alert,
        [EnumMember(Value = "TEXT")]
        Text
    }
}
