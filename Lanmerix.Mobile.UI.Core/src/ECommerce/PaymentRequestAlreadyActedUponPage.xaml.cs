/*
 * A page with no code-behind logic; InitializeComponent builds it from its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.ECommerce;

public partial class PaymentRequestAlreadyActedUponPage : LanmerixContentPage
{
    public PaymentRequestAlreadyActedUponPage()
    {
        InitializeComponent();
    }
}
