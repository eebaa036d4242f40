using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class CLIConsentsPopup6Months
{
    public CLIConsentsPopup6Months()
    {
        InitializeComponent();
    }

    private CLIConsentsPopup6MonthsViewModel ViewModel => (CLIConsentsPopup6MonthsViewModel)BindingContext;

    /// <summary>
    /// CLIConsentsViewModel hears the confirmation and moves its choice; then the popup closes.
    /// </summary>
    private void OnConfirm(object sender, EventArgs e)
    {
        ViewModel.SendMessage();
        Logger.LogIfFaulted(MopupService.Instance.PopAsync());
    }

    private void OnCancel(object sender, EventArgs e) => Logger.LogIfFaulted(MopupService.Instance.PopAsync());
}
