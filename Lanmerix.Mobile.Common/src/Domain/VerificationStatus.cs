/*
 * Verification results. Success has no EnumMember wire name, and the others use snake_case such as
 * max_attempts.
 */
using System.Runtime.Serialization;

namespace Lanmerix.Mobile.Common.Domain
{
    public enum VerificationStatus
	{
		Success,
        [EnumMember(Value = "incorrect_otp")]
		Incorrect,
        [EnumMember(Value = "account_locked")]
        AccountLocked,
        [EnumMember(Value = "max_attempts")]
        MaxAttempts
	}
}
