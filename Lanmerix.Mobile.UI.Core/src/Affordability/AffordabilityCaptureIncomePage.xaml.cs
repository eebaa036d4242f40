/*
 * Page code-behind whose constructor only loads its XAML-declared layout, adding no behavior.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityCaptureIncomePage : LanmerixContentPage
{
    public AffordabilityCaptureIncomePage()
    {
        InitializeComponent();
    }
}
