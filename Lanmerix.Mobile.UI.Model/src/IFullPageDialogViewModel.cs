/*
 * Has the same two read-only message members as IFullDialogViewModel, for full-page dialogs.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public interface IFullPageDialogViewModel
    {
        string PrimaryMessage { get; }

        string SecondaryMessage { get; }
    }
}
