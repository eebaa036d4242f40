/*
 * Popup whose confirm and close handlers each run a command on the bound view model, then dismiss
 * every open popup with animation, without awaiting the dismissal.
 */
using Mopups.Pages;
using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Wallet;

namespace Lanmerix.Mobile.UI.Core.Wallet;

public partial class SplashScreenPopup : PopupPage
{
    /// <summary>
    /// The cast throws if BindingContext holds another view model type.
    /// </summary>
    private SplashScreenPopupViewModel ViewModel => (SplashScreenPopupViewModel)BindingContext;

    public SplashScreenPopup()
    {
        InitializeComponent();
    }

    private void OnConfirm(object sender, EventArgs e)
    {
        ViewModel.AddToWalletCommand.Execute(null);
        
        // The handler returns before popups finish closing; the label passed identifies this
        // handler.
        MopupService.Instance.PopAllAsync(true).LogIfFaulted("OnConfirm");
    }

    private void OnClose(object sender, EventArgs e)
    {
        ViewModel.CloseCommand.Execute(null);
        
        MopupService.Instance.PopAllAsync(true).LogIfFaulted("OnClose");
    }
}
