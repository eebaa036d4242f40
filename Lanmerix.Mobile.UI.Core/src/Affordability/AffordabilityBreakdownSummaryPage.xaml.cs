/*
 * Code-behind for a page whose constructor only builds the controls declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityBreakdownSummaryPage : LanmerixContentPage
{
    public AffordabilityBreakdownSummaryPage()
    {
        // Named XAML controls stay null until this generated method has run.
        InitializeComponent();
    }
}
