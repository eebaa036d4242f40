using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;
#if IOS
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Platform;
#endif

namespace Lanmerix.Mobile.UI.Core;

public partial class MorePage : LanmerixContentPage
{
    public MorePage()
    {
        IsTabPage = true;
        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        var viewModel = (this.BindingContext as MorePageViewModel);
        if(viewModel != null)
        {
            if (!viewModel.IsLostOrStolen && viewModel.IsWalletAvailable && !viewModel.IsCardInTheWallet)
            {
                this.ReviewpaymentStack.Margin = new Thickness(0, 0, 0, -1);
            }
            else
            {
                this.ReviewpaymentStack.Margin = new Thickness(0, 0, 0, -2);
            }
        }
    }
}
