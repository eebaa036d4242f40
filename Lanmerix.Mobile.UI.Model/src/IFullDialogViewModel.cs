/*
 * Exposes a primary and a secondary message for a full dialog, both read-only strings.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public interface IFullDialogViewModel
    {
        string PrimaryMessage { get;  }

        string SecondaryMessage { get;  }
    }
}
