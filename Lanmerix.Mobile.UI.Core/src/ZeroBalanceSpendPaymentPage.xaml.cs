/*
 * Code-behind for a content page whose constructor only builds its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class ZeroBalancePaymentPage : LanmerixContentPage
{
    public ZeroBalancePaymentPage()
    {
        InitializeComponent();
    }
}
