/*
 * Defines a settings page whose constructor only builds its XAML-declared layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Settings;

public partial class BiometricsSettingsPage : LanmerixContentPage
{
    public BiometricsSettingsPage()
    {
        InitializeComponent();
    }
}
