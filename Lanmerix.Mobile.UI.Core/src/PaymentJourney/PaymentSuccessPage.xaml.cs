/*
 * Code-behind for a page built on LanmerixContentPage, with XAML compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentSuccessPage : LanmerixContentPage
{
	public PaymentSuccessPage()
	{
		// Loads the controls declared in the paired XAML markup.
		InitializeComponent();
	}
}
