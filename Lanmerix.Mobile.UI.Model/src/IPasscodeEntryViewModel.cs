/*
 * Lets a type expose a PasscodeEntryViewModel instance through a read-only property.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public interface IPasscodeEntryViewModel
    {
        PasscodeEntryViewModel PasscodeEntryViewModel { get; }
    }
}
