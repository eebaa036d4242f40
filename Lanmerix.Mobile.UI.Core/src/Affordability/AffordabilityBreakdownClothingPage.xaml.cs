/*
 * Code-behind for a XAML page whose constructor only loads its markup.
 */
namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityBreakdownClothingPage : Controls.LanmerixContentPage
{
    public AffordabilityBreakdownClothingPage()
    {
        // Builds the controls declared in the paired XAML file.
        InitializeComponent();
    }
}
