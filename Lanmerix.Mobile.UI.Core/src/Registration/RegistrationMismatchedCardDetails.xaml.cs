/*
 * Code-behind for a full-page dialog page whose layout comes from its paired XAML markup.
 */
using Microsoft.Maui.Controls;


using Lanmerix.Mobile.UI.Core.Controls;


namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationMismatchedCardDetails : FullPageDialogPage
{
    public RegistrationMismatchedCardDetails()
	{
		// Builds the XAML-defined controls; without this call the page stays empty.
		InitializeComponent();
	}
}
