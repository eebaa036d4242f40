// Stand-in for the DSAPP client library behind the security binding's DSAPPClient (Java side): the check of a user's
// SRP password (the activation code), whose last digit is a check digit over the others (Luhn). A
// failed check throws DSAPPException with the library's error code.
using System.Linq;

namespace Jni.Classes;

[JavaClass("com/zenmerex/dsapp/client/DSAPPClient")]
internal static class DSAPPClient
{
	const int ChecksumValidationFailed = -4528, SrpPasswordNullOrEmpty = -5706;

	public static void validateSRPUserPasswordChecksum(string? userPassword)
	{
		if (string.IsNullOrEmpty(userPassword))
			throw new DSAPPException(SrpPasswordNullOrEmpty);
		if (!userPassword.All(char.IsAsciiDigit) || Luhn(userPassword) % 10 != 0)
			throw new DSAPPException(ChecksumValidationFailed);
	}

	/// <summary>The Luhn sum: every second digit from the right doubled (less 9 when over 9).</summary>
	static int Luhn(string digits) => digits.Reverse().Select((c, i) => (c - '0') * (i % 2 + 1)).Sum(d => d > 9 ? d - 9 : d);
}

[JavaClass("com/zenmerex/dsapp/client/exceptions/DSAPPException")]
internal sealed class DSAPPException(int errorCode) : JavaException($"DSAPP error {errorCode}")
{
	public int getErrorCode() => errorCode;
}
