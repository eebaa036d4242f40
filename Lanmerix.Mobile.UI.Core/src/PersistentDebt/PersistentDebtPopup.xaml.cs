/*
 * Code-behind for a popup whose two buttons each run a view-model command and then close the popup
 * with animation.
 */
using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.PersistentDebt;

namespace Lanmerix.Mobile.UI.Core.PersistentDebt;

public partial class PersistentDebtPopUp 
{
    public PersistentDebtPopUp()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Cast on every access, so BindingContext must hold a PersistentDebtPopupViewModel before
    /// either handler runs, or the handler throws.
    /// </summary>
    private PersistentDebtPopupViewModel ViewModel => (PersistentDebtPopupViewModel)BindingContext;

    private void OnViewPlan(object sender, System.EventArgs e)
    {
        ViewModel.ViewYourRepaymentPlanCommand.Execute(null);
        // The command runs before the pop starts; the pop is not awaited, and its task goes to
        // Logger.LogIfFaulted.
        Logger.LogIfFaulted(MopupService.Instance.PopAsync(true));
    }

    private void OnClose(object sender, System.EventArgs e)
    {
        ViewModel.CloseCommand.Execute(null);
        Logger.LogIfFaulted(MopupService.Instance.PopAsync(true));
    }
}
