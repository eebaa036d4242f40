/*
 * Code-behind page whose constructor only builds its XAML-declared layout via InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Wallet;

public partial class ConfirmWalletPage : LanmerixContentPage
{
    public ConfirmWalletPage()
    {
        InitializeComponent();
    }
}
