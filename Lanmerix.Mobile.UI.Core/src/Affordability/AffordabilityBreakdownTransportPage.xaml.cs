/*
 * Code-behind for a MAUI page based on LanmerixContentPage, with its content declared in XAML.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Affordability;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityBreakdownTransportPage : LanmerixContentPage
{
	public AffordabilityBreakdownTransportPage()
	{
		// Builds the XAML-declared content, so named elements exist only after this call.
		InitializeComponent();
	}
}
