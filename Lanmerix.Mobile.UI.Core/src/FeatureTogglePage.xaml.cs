/*
 * Code-behind for a MAUI page whose constructor only loads its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class FeatureTogglePage : ContentPage
{
    public FeatureTogglePage()
    {
        InitializeComponent();
    }
}
