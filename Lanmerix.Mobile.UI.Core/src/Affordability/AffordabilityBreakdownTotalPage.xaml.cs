/*
 * Code-behind for a XAML page whose constructor only loads the page's markup via
 * InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityBreakdownTotalPage : LanmerixContentPage
{
    public AffordabilityBreakdownTotalPage() => InitializeComponent();
}
