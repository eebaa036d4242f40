/*
 * Confirming runs the bound view model's continue command, then starts closing every open popup
 * without waiting for it to finish.
 */
using Mopups.Pages;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class PayitPopup : PopupPage
{
    /// <summary>
    /// Confirm fails unless a PayitPopupViewModel is bound first, because this cast fails for any
    /// other BindingContext.
    /// </summary>
    private PayitPopupViewModel ViewModel => (PayitPopupViewModel)BindingContext;

    public PayitPopup()
    {
        InitializeComponent();
    }

    private void OnConfirm(object? sender, EventArgs e)
    {
        ViewModel.ContinueCommand.Execute(null);
        Mopups.Services.MopupService.Instance.PopAllAsync(true).LogIfFaulted();
    }
}
