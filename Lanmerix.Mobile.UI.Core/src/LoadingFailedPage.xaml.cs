/*
 * Page built from its XAML markup that keeps the user on it when the hardware back button is
 * pressed.
 */
#region Using

using Lanmerix.Mobile.UI.Core.Controls;

#endregion

namespace Lanmerix.Mobile.UI.Core;

public partial class LoadingFailedPage : LanmerixContentPage
{
    // ReSharper disable once MemberCanBePrivate.Global
    public LoadingFailedPage()
    {
        InitializeComponent();
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press as handled, so the default back navigation does not
        // happen.
        return true;
    }
}
