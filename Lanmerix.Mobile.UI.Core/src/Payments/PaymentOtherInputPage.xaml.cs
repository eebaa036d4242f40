using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentOtherInputPage : LanmerixContentPage
{
    /// <summary>
    /// The constructor only loads the XAML layout through InitializeComponent.
    /// </summary>
    public PaymentOtherInputPage()
    {
        InitializeComponent();
    }
}
