/*
 * Code-behind for a page that builds only the layout declared in its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PromiseToPayV2;

public partial class PaymentMethodPage : LanmerixContentPage
{
    public PaymentMethodPage()
    {
        InitializeComponent();
    }
}
