/*
 * Customer choices for CLI handling, from automatic apply to do-not-contact.
 */
namespace Lanmerix.Mobile.Common.Domain
{
    public enum CliPreference
    {
        None,
        AutomaticallyApply,
        ManuallyApply,
        DoNotContact,
        DoNotContactUntil
    }
}
