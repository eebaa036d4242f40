/*
 * Page code-behind that builds its XAML-declared layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitLoadingPage : LanmerixContentPage
{
	public PayitLoadingPage()
	{
		// Creates the controls declared in the paired XAML markup.
		InitializeComponent();
	}
}
