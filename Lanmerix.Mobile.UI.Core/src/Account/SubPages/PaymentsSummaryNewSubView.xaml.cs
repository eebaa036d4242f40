/*
 * Code-behind for a stack layout whose content XAML defines.
 */
namespace Lanmerix.Mobile.UI.Core.Account.SubPages;

public partial class PaymentsSummaryNewSubView : StackLayout
{
    public PaymentsSummaryNewSubView()
    {
        // Without this call, the XAML-declared children are never built.
        InitializeComponent();
    }
}
