/*
 * Builds the payment result page by initializing its declared components.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitPaymentResult : LanmerixContentPage
{
    public PayitPaymentResult()
    {
        this.InitializeComponent();
    }
}
