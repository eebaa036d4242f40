/*
 * A popup for entering an amount: when it appears, the entry is widened to the main page width and
 * focused. Tapping outside or the box view only closes it; Continue and Pay by bank run their
 * view-model command first, then close it.
 */
using Mopups.Pages;
using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

public partial class InputAmountPopup : PopupPage
{
    /// <summary>
    /// The cast runs on each access, so BindingContext must be an InputAmountPopupViewModel before
    /// either command handler fires, or the cast throws.
    /// </summary>
    private InputAmountPopupViewModel ViewModel => (InputAmountPopupViewModel)BindingContext;

    public InputAmountPopup()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        RepaymentEntry.WidthRequest = Application.Current.MainPage.Width;
        RepaymentEntry.Focus();
        UpdateChildrenLayout();
    }

    private void BoxViewTapped(object sender, EventArgs e)
    {
        // The pop is not awaited; its task goes to LogIfFaulted, tagged with the handler's name.
        MopupService.Instance.PopAsync(true).LogIfFaulted("BoxViewTapped");
    }

    private void TappedOutside(object sender, EventArgs e)
    {
        MopupService.Instance.PopAsync(true).LogIfFaulted("TappedOutside");
    }
    
    private void Continue_Tapped(object sender, EventArgs e)
    {
        ViewModel.ContinueCommand.Execute(null);
        MopupService.Instance.PopAsync(true).LogIfFaulted("Continue_Tapped");
    }

    private void PayByBank_Tapped(object sender, EventArgs e)
    {
        ViewModel.PayByBankCommand.Execute(null);
        MopupService.Instance.PopAsync(true).LogIfFaulted("PayByBank_Tapped");
    }
}
