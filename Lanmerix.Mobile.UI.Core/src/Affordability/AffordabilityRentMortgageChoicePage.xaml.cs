/*
 * Backs a MAUI page whose XAML markup is compiled at build time and only loaded here.
 */
using Microsoft.Maui.Controls.Xaml;

using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AffordabilityRentMortgageChoicePage : LanmerixContentPage
{
	public AffordabilityRentMortgageChoicePage()
	{
		// Builds the page's controls from its XAML, so it must run before any named element is
		// used.
		InitializeComponent();
	}
}
