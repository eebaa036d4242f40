/*
 * Code-behind page whose constructor only builds its XAML-declared UI.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentChoiceConfirmPage 
    : LanmerixContentPage
{
    public PaymentChoiceConfirmPage()
    {
        // Without this call, the page has none of its XAML controls.
        InitializeComponent();
    }
}
