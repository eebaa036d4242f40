/*
 * Transaction kinds: Unknown is -1, Auth is 0, and the rest follow from 1 to 4. PendingCredit has
 * no wire name.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain;

public enum TransactionType
{
    Unknown = -1,

    [EnumMember(Value = "Auth")]
    Auth = 0,

    [EnumMember(Value = "Payment")]
    Payment,

    [EnumMember(Value = "C")]
    PostedCredit,

    [EnumMember(Value = "D")]
    PostedDebit,

    [EnumMember(Value = "3")]
    PostedDirectDebit,
    PendingCredit
}
