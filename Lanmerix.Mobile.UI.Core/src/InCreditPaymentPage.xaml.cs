/*
 * Code-behind page whose constructor only builds the controls declared in its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class InCreditPaymentPage : LanmerixContentPage
{
	public InCreditPaymentPage()
	{
		InitializeComponent();
	}
}
