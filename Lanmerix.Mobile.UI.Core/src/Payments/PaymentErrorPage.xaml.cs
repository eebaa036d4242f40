using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentErrorPage : LanmerixContentPage
{
    /// <summary>
    /// The page is built from its XAML; the code adds no behaviour.
    /// </summary>
    public PaymentErrorPage()
    {
        InitializeComponent();
    }
}
