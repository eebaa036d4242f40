/*
 * Tells why passcode entry is shown: for login, step-up security or toggling biometrics.
 */
namespace Lanmerix.Mobile.UI.Model;

public enum PassCodeEntryPurpose
{
    Login,
    StepUpSecurity,
    ToggleBiometric
}
