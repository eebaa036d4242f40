/*
 * Maintenance page that swallows hardware back-button presses, so users cannot leave it.
 */
namespace Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.UI.Core.Controls;

public partial class MaintenancePage : ContentPage
{
    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press as handled, so no back navigation happens.
        return true;
    }

    public MaintenancePage()
    {
        InitializeComponent();
    }
}
