/*
 * A content page with no logic beyond loading its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PromiseToPayV2;

public partial class PromiseOutcomeSuccessPage : LanmerixContentPage
{
	public PromiseOutcomeSuccessPage()
	{
		InitializeComponent();
	}
}
