/*
 * Code-behind whose only job is loading this page's XAML-defined layout when constructed.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityBreakdownFoodPage : LanmerixContentPage
{
    public AffordabilityBreakdownFoodPage()
    {
        InitializeComponent();
	}
}
