/*
 * Full-page dialog for an account error that the back button cannot dismiss.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class AccountErrorPage : FullPageDialogPage
{
    public AccountErrorPage()
    {
		InitializeComponent();
	}

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press handled, so the page stays open.
        return true;
    }
}
