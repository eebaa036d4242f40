namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentDeclinedPage
{
    public PaymentDeclinedPage()
    {
        // Loads the XAML markup; named elements stay null until this runs.
        InitializeComponent();
    }
}
