/*
 * A tooltip popup offering two payment choices. Every tap dismisses it through the shared Mopups
 * stack, and the payment taps run the matching view-model command first. Pops are started without
 * awaiting, and their faults are logged.
 */
using Lanmerix.Mobile.UI.Model;
using Mopups.Services;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;


public partial class ToolTipPopUp
{
    /// <summary>
    /// Casts on each access, so the binding context must be a ToolTipPopupViewModel before either
    /// payment tap.
    /// </summary>
    private ToolTipPopupViewModel ViewModel => (ToolTipPopupViewModel)BindingContext;
    public ToolTipPopUp()
    {
        InitializeComponent();
    }

    void BoxViewTapped(object sender, EventArgs e) =>
        MopupService.Instance.PopAsync(true).LogIfFaulted();

    void TappedOutside(object sender, EventArgs e) =>
        MopupService.Instance.PopAsync(true).LogIfFaulted();

    void PayByDebitCard_Tapped(object sender, EventArgs e)
    {
        ViewModel.PayByDebitCardCommand.Execute(null);
        MopupService.Instance.PopAsync(true).LogIfFaulted();
    }

    void PayByBank_Tapped(object sender, EventArgs e)
    {
        ViewModel.PayByBankCommand.Execute(null);
        MopupService.Instance.PopAsync(true).LogIfFaulted();
    }
}
