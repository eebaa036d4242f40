/*
 * Code-behind for a MAUI page whose content is declared in XAML.
 */
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class ConfirmAddressPage : LanmerixContentPage
{
    public ConfirmAddressPage()
    {
        // Without this call the XAML-declared controls are never created.
        InitializeComponent();
    }
}
