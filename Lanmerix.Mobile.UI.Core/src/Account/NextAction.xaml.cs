/*
 * Code-behind that makes a tap on the balance-transfer offer view run the offer command, on
 * whichever accounts view model the feature flag selects.
 */
using CommunityToolkit.Maui.Core;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Core.Account;

public partial class NextAction : AbsoluteLayout
{
    public NextAction()
    {
        
        // Builds the XAML tree first, so BalanceTransferOfferContentView exists before the gesture
        // is attached.
        InitializeComponent();
        

        TapGestureRecognizer firstGestureRecognizer = new TapGestureRecognizer();
        firstGestureRecognizer.Tapped += (sender, e) =>
        {
            // The flag picks the view model type the BindingContext is cast to, so it must match
            // the context actually bound.
            if (FeatureExtension.IsEnabled(Feature.BalanceTransfer))
            {
                (BindingContext as AccountsViewModel).GoToBalanceTransferOfferCommand.Execute(null);
            }
            else
            {
                (BindingContext as AccountsViewModelOld).GoToBalanceTransferOfferCommand.Execute(null);                
            }
        };
        BalanceTransferOfferContentView.GestureRecognizers.Add(firstGestureRecognizer);
    }
}
