using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments;

/// <summary>
/// Payment received page.
/// </summary>
public partial class PaymentReceivedPage : FullPageDialogPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PaymentReceivedPage"/> class.
    /// </summary>
    public PaymentReceivedPage()
    {
        // Builds the layout from the XAML; the close button takes DoneCommand from BindingContext.
        InitializeComponent();
    }
}
