/*
 * Code-behind for a popup that adapts its close control and title spacing to the bound offer's
 * popup type. Both tap handlers run a view-model command first, then pop the top Mopups page
 * without awaiting it, logging the task if it faults.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class PopUp
{
    /// <summary>
    /// The cast throws if the binding context is any other type.
    /// </summary>
    private PopupViewModel ViewModel => (PopupViewModel)BindingContext;

    public PopUp()
    {
        this.InitializeComponent();
    }
    
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        
        // The null-conditional chain leaves the default layout when no view model or offer is
        // bound.
        if (ViewModel?.ProductOffer?.PopupOfferType == Lanmerix.Mobile.Common.Domain.PopupType.Alert)
        {
            CloseBtn.IsVisible = false;
            CloseLink.IsVisible = true;
        }
        
        if (ViewModel?.ProductOffer?.PopupOfferType == Lanmerix.Mobile.Common.Domain.PopupType.Text)
            TitleLabel.Margin = new Thickness(0, 10, 0, 10);
    }

    private void OnViewPlan(object sender, EventArgs e)
    {
        ViewModel.OnViewCommand.Execute(null);
        // Because the pop is not awaited, the handler returns before it finishes.
        Logger.LogIfFaulted(
            Mopups.Services.MopupService.Instance.PopAsync(),
            nameof(OnViewPlan)
        );
    }
    
    private void OnClose(object sender, EventArgs e)
    {
        ViewModel.CloseCommand.Execute(null);
        Logger.LogIfFaulted(
            Mopups.Services.MopupService.Instance.PopAsync(),
            nameof(OnClose)
        );
    }
}
