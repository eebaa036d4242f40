/*
 * Code-behind page whose constructor only builds its XAML-defined content.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentDueDateChange : LanmerixContentPage
{
    public PaymentDueDateChange()
    {
        // Named XAML elements exist only after this call.
        InitializeComponent();
    }
}
