using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

/// <summary>
///  Displays a dialog informing the user that only a single PDP is allowed.
/// </summary>
public partial class OnlySinglePDPAllowedPage : FullPageDialogPage
{
	public OnlySinglePDPAllowedPage()
	{
		// Buttons bind NoCommand and ProceedCommand from the page's binding context.
		InitializeComponent();
	}
}
