/*
 * Empty hub message; on receiving it, PasscodeService clears the stored passcode.
 */
namespace Lanmerix.Mobile.Common
{
    public class FingerprintsChangedMessage
    {
    }
}
