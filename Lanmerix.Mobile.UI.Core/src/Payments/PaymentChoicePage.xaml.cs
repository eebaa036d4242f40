/*
 * Page whose constructor only builds its XAML-declared content by calling the generated
 * InitializeComponent.
 */
using Lanmerix.Mobile.UI.Core.Controls;


namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PaymentChoicePage : LanmerixContentPage {
    public PaymentChoicePage() {
        InitializeComponent();
    }
}
