/*
 * Code-behind whose constructor builds this page's XAML-declared layout through
 * InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityZeroRentReasonPage : LanmerixContentPage
{
    public AffordabilityZeroRentReasonPage()
    {
        InitializeComponent();
    }
}
