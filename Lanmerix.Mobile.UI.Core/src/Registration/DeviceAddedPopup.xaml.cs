/*
 * Shows a popup that closes itself three seconds after construction unless the user has already
 * closed it; both paths run the view model's close command and then pop every open popup.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;
using Mopups.Pages;
using Mopups.Services;
using System;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class DeviceAddedPopup : PopupPage
{
    /// <summary>
    /// Set only by OnClose, so the delayed auto-close skips a second close when the user closed
    /// first.
    /// </summary>
    private bool IsPopupClosed;
    private DeviceAddedPopupViewModel ViewModel => (DeviceAddedPopupViewModel)BindingContext;
    public DeviceAddedPopup()
    {
        InitializeComponent();
        AutoClosePopup();
    }

    private async void AutoClosePopup()
    {
        //Auto pop up close after 3 seconds
        await Task.Delay(TimeSpan.FromSeconds(3));
        if (!IsPopupClosed)
        {
            ViewModel.CloseCommand.Execute(null);
            MopupService.Instance.PopAllAsync(true).LogIfFaulted("AutoClosePopup");
        }
    }

    private void OnClose(object sender, EventArgs e)
    {
        IsPopupClosed = true;
        ViewModel.CloseCommand.Execute(null);
        MopupService.Instance.PopAllAsync(true).LogIfFaulted("OnClose");
    }
}
