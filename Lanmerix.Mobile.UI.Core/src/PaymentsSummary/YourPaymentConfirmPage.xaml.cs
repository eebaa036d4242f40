/*
 * Page code-behind whose constructor only builds the layout declared in its paired XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;

public partial class YourPaymentConfirmPage : LanmerixContentPage
{
    public YourPaymentConfirmPage()
    {
        InitializeComponent();
    }
}
