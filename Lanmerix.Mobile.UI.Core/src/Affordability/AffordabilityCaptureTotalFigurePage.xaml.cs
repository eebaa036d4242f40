/*
 * Page code-behind whose constructor only builds the layout declared in XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilityCaptureTotalFigurePage : LanmerixContentPage
{
    public AffordabilityCaptureTotalFigurePage()
    {
        InitializeComponent();
    }
}
