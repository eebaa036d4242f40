/*
 * Outcomes of a lost-and-stolen check. Only the six middle members carry EnumMember wire names,
 * each equal to the member name. NotApplicable and the last five members have none.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum LostAndStolenOutcome
    {
        NotApplicable,
        [EnumMember(Value = "AccountIsBlocked")]
        AccountIsBlocked,
        [EnumMember(Value = "CardAlreadyLostAndStolen")]
        CardAlreadyLostAndStolen,
        [EnumMember(Value = "AddressChangeRequired")]
        AddressChangeRequired,
        [EnumMember(Value = "ProceedWithLostAndStolen")]
        ProceedWithLostAndStolen,
        [EnumMember(Value = "DisputedTransactions")]
        DisputedTransactions,
        [EnumMember(Value = "NoDisputedTransactions")]
        NoDisputedTransactions,
        CardIssuedRecently,
        CardBlocked,
        ErrorFromMobile,
        BlockCard,
        ReplacementCardReport
    }
}
