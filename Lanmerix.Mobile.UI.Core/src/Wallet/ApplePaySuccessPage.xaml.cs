/*
 * Code-behind for a page whose constructor only loads its XAML layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Wallet;

public partial class ApplePaySuccessPage : LanmerixContentPage
{
    public ApplePaySuccessPage()
    {
        InitializeComponent();
    }
}
