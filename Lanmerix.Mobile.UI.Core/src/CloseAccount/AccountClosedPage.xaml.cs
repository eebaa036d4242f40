/*
 * Code-behind for a MAUI page whose layout comes from XAML compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.CloseAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountClosedPage : LanmerixContentPage
{
	public AccountClosedPage()
	{
		// Builds the XAML-declared controls, so they exist before anything uses them.
		InitializeComponent();
	}
}
