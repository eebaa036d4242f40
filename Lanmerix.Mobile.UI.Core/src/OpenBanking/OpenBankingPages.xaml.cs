/*
 * Code-behind for a full-page dialog page whose content is defined in XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.OpenBanking;

public partial class OpenBankingConsentNotAvailablePage : FullPageDialogPage
{
    public OpenBankingConsentNotAvailablePage()
    {
        // Loads the XAML-declared layout; without this call the page has no content.
        InitializeComponent();
    }
}
