/*
 * Payment methods, sent as upper-case snake-case names such as BANK_TRANSFER.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain;

public enum PtpPaymentMethod
{
    [EnumMember(Value = "REGISTERED_DEBIT_CARD")]
    RegisteredDebitCard,
    [EnumMember(Value = "DEBIT_CARD")]
    DebitCard,
    [EnumMember(Value = "BANK_TRANSFER")]
    BankTransfer

}
